// Stand-in for Spring.NET (Spring.Core): ContextRegistry.GetContext() and IApplicationContext.GetObject(name),
// building singletons from the <spring><objects> definitions of the program's configuration file:
// <object id="..." type="Type, Assembly"> with <constructor-arg ref="..."/> or <constructor-arg value="..."/>.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Xml;

namespace Spring.Context
{
    public interface IApplicationContext
    {
        object GetObject(string name);
    }
}

namespace Spring.Context.Support
{
    /// <summary>Hands the section spring/objects of the configuration file on as it stands.</summary>
    public class DefaultSectionHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return section;
        }
    }

    public static class ContextRegistry
    {
        private static readonly object SyncRoot = new object();
        private static IApplicationContext _context;

        public static IApplicationContext GetContext()
        {
            lock (SyncRoot)
            {
                return _context ?? (_context = new XmlApplicationContext((XmlNode)ConfigurationManager.GetSection("spring/objects")));
            }
        }
    }

    internal class XmlApplicationContext : IApplicationContext
    {
        private readonly Dictionary<string, XmlElement> _definitions;
        private readonly Dictionary<string, object> _singletons = new Dictionary<string, object>();

        public XmlApplicationContext(XmlNode objects)
        {
            _definitions = objects.ChildNodes.OfType<XmlElement>()
                .Where(element => element.LocalName == "object")
                .ToDictionary(element => element.GetAttribute("id"));
        }

        public object GetObject(string name)
        {
            lock (_singletons)
            {
                if (_singletons.TryGetValue(name, out var instance))
                {
                    return instance;
                }
                if (!_definitions.TryGetValue(name, out var definition))
                {
                    throw new ArgumentException($"No object named '{name}' is defined.", nameof(name));
                }
                // Every definition yields a singleton here, even with singleton="false" or a
                // prototype scope, which Spring honours by building a new object on each call.
                var type = Type.GetType(definition.GetAttribute("type"), true);
                var args = definition.ChildNodes.OfType<XmlElement>().Where(element => element.LocalName == "constructor-arg").ToList();
                // The constructor is picked only by argument count and fed arguments in document
                // order, whereas Spring also matches by type, index or name.
                var constructor = type.GetConstructors().Single(c => c.GetParameters().Length == args.Count);
                var parameters = constructor.GetParameters();
                var values = args.Select((arg, i) => arg.HasAttribute("ref")
                    ? GetObject(arg.GetAttribute("ref"))
                    : Convert.ChangeType(arg.GetAttribute("value"), parameters[i].ParameterType)).ToArray();
                return _singletons[name] = constructor.Invoke(values);
            }
        }
    }
}
