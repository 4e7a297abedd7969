namespace PELDEBEX.ServerCluster.Personal.Backup
{
    /// <summary>
    /// 语言文件中文本的键
    /// </summary>
    public static class LanguageCategoryStringResources
    {
        /// <summary>加载配置失败,请与客服人员联系。</summary>
        public const string id_50 = "公共.TextLoadConfigurationFailed";

        /// <summary>异常</summary>
        public const string id_368 = "公共.TextException";

        /// <summary>确认</summary>
        public const string id_502 = "公共.TextConfirm";

        /// <summary>保存成功。</summary>
        public const string id_558 = "公共.TextSaveSucceeded";

        /// <summary>提示</summary>
        public const string id_2387 = "公共.TextPrompt";

        /// <summary>参数未设置，请完成参数设置后保存。</summary>
        public const string id_2670 = "公共.TextParameterNotSet";
    }
}
