// Stand-in for DevExpress.XtraEditors and DevExpress.XtraEditors.Controls: each editor is a thin
// subclass of the matching WinForms control, with the members this program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, HotFlat }

    public enum ButtonPredefines { Combo }

    /// <summary>A button of an editor; the editors here draw their own.</summary>
    public class EditorButton
    {
        public EditorButton()
        {
        }

        /// <summary>
        /// The kind is ignored here and nothing is drawn, whereas a DevExpress EditorButton built
        /// with ButtonPredefines.Combo shows a drop-down arrow on its editor.
        /// </summary>
        public EditorButton(ButtonPredefines kind)
        {
        }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; }

        public string Description { get; }
    }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object newValue)
        {
            NewValue = newValue;
        }

        public object NewValue { get; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
}

namespace DevExpress.XtraEditors
{
    /// <summary>The look of a control: setting a colour or font sets it on the control.</summary>
    public class AppearanceObject
    {
        private readonly Control _owner;

        public AppearanceObject(Control owner)
        {
            _owner = owner;
        }

        public Color BackColor { get => _owner.BackColor; set => _owner.BackColor = value; }

        public Color ForeColor { get => _owner.ForeColor; set => _owner.ForeColor = value; }

        public Font Font { get => _owner.Font; set => _owner.Font = value; }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class AppearanceOptions
    {
        /// <summary>
        /// These flags are stored but never read, so a colour or font set through AppearanceObject
        /// applies at once. DevExpress uses an appearance value only while its matching Use flag is
        /// true.
        /// </summary>
        public bool UseBackColor { get; set; }

        public bool UseForeColor { get; set; }

        public bool UseFont { get; set; }
    }

    public class MaskProperties
    {
        /// <summary>
        /// EditMask is only stored; DevExpress applies the mask to what the editor accepts and
        /// displays.
        /// </summary>
        public string EditMask { get; set; }
    }

    /// <summary>An editor's settings (its Properties).</summary>
    public class RepositoryItem : ISupportInitialize
    {
        public RepositoryItem(Control owner)
        {
            Appearance = new AppearanceObject(owner);
        }

        public AppearanceObject Appearance { get; }

        public BorderStyles BorderStyle { get; set; }

        public List<EditorButton> Buttons { get; } = new List<EditorButton>();

        /// <summary>
        /// Both methods are empty here. In DevExpress they bracket a batch of property changes so
        /// the editor updates once, at EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItem
    {
        private readonly TextBox _owner;

        public RepositoryItemMemoEdit(TextBox owner) : base(owner)
        {
            _owner = owner;
        }

        public bool ReadOnly { get => _owner.ReadOnly; set => _owner.ReadOnly = value; }

        public ScrollBars ScrollBars { get => _owner.ScrollBars; set => _owner.ScrollBars = value; }

        public bool WordWrap { get => _owner.WordWrap; set => _owner.WordWrap = value; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckBox _owner;

        public RepositoryItemCheckEdit(CheckBox owner) : base(owner)
        {
            _owner = owner;
        }

        public string Caption { get => _owner.Text; set => _owner.Text = value; }
    }

    public class RepositoryItemSpinEdit : RepositoryItem
    {
        private readonly NumericUpDown _owner;

        public RepositoryItemSpinEdit(NumericUpDown owner) : base(owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Stored only; in DevExpress a false IsFloatValue limits the spin editor to whole numbers.
        /// </summary>
        public bool IsFloatValue { get; set; }

        public MaskProperties Mask { get; } = new MaskProperties();

        public decimal MaxValue { get => _owner.Maximum; set => _owner.Maximum = value; }
    }

    public class RepositoryItemDateEdit : RepositoryItem
    {
        public RepositoryItemDateEdit(Control owner) : base(owner)
        {
            VistaTimeProperties = new RepositoryItem(owner);
        }

        public RepositoryItem VistaTimeProperties { get; }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup(RadioGroup owner) : base(owner)
        {
            Items = new RadioGroupItemCollection(owner);
        }

        public RadioGroupItemCollection Items { get; }
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
        private readonly RadioGroup _owner;

        public RadioGroupItemCollection(RadioGroup owner)
        {
            _owner = owner;
        }

        public new void AddRange(IEnumerable<RadioGroupItem> items)
        {
            base.AddRange(items);
            _owner.CreateButtons();
        }
    }

    public class XtraForm : Form
    {
    }

    public class XtraUserControl : UserControl
    {
    }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles _borderStyle;

        public PanelControl()
        {
            Appearance = new AppearanceObject(this);
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public AppearanceObject Appearance { get; }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public new BorderStyles BorderStyle
        {
            get => _borderStyle;
            set
            {
                _borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject(this);
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public AppearanceObject Appearance { get; }

        /// <summary>
        /// ButtonStyle is stored but not applied, unlike DevExpress, where it sets how the button
        /// border is drawn.
        /// </summary>
        public BorderStyles ButtonStyle { get; set; }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItem(this);
        }

        public RepositoryItem Properties { get; }
    }

    public class MemoEdit : TextBox
    {
        public MemoEdit()
        {
            Multiline = true;
            Properties = new RepositoryItemMemoEdit(this);
        }

        public RepositoryItemMemoEdit Properties { get; }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }

        public object EditValue { get => Checked; set => Checked = Convert.ToBoolean(value); }
    }

    /// <summary>A number box that raises EditValueChanging before each change and keeps its value when the change is cancelled.</summary>
    public class SpinEdit : NumericUpDown
    {
        private decimal _value;

        public SpinEdit()
        {
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
            Properties = new RepositoryItemSpinEdit(this);
        }

        public event ChangingEventHandler EditValueChanging;

        public RepositoryItemSpinEdit Properties { get; }

        public object EditValue { get => Value; set => Value = Convert.ToDecimal(value); }

        public new decimal Value
        {
            get => base.Value;
            set
            {
                if (value != _value && IsCancelled(value))
                {
                    return;
                }
                _value = value;
                base.Value = value;
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            if (base.Value != _value && IsCancelled(base.Value))
            {
                base.Value = _value;
                return;
            }
            _value = base.Value;
            base.OnValueChanged(e);
        }

        private bool IsCancelled(decimal value)
        {
            var args = new ChangingEventArgs(value);
            EditValueChanging?.Invoke(this, args);
            return args.Cancel;
        }
    }

    public class TimeEdit : DateTimePicker
    {
        public TimeEdit()
        {
            Format = DateTimePickerFormat.Time;
            ShowUpDown = true;
            Properties = new RepositoryItem(this);
        }

        public RepositoryItem Properties { get; }

        public object EditValue { get => Value; set => Value = (DateTime)value; }
    }

    /// <summary>A date box that may be empty (unchecked): then DateTime is DateTime.MinValue.</summary>
    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            ShowCheckBox = true;
            Properties = new RepositoryItemDateEdit(this);
        }

        public RepositoryItemDateEdit Properties { get; }

        public object EditValue
        {
            get => Checked ? (object)Value : null;
            set => DateTime = value == null ? DateTime.MinValue : (DateTime)value;
        }

        public DateTime DateTime
        {
            get => Checked ? Value : DateTime.MinValue;
            set
            {
                if (value != DateTime.MinValue)
                {
                    Value = value;
                }
                Checked = value != DateTime.MinValue;
            }
        }
    }

    /// <summary>One radio button an item; SelectedIndex follows the checked one.</summary>
    public class RadioGroup : FlowLayoutPanel
    {
        private int _selectedIndex = -1;
        private object _editValue;

        public RadioGroup()
        {
            Properties = new RepositoryItemRadioGroup(this);
        }

        public event EventHandler SelectedIndexChanged;

        public RepositoryItemRadioGroup Properties { get; }

        public object EditValue
        {
            get => _selectedIndex < 0 ? null : Properties.Items[_selectedIndex].Value;
            set
            {
                _editValue = value;
                SelectedIndex = Properties.Items.FindIndex(item => Equals(item.Value, value));
            }
        }

        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                if (value == _selectedIndex)
                {
                    return;
                }
                _selectedIndex = value;
                for (var i = 0; i < Controls.Count; i++)
                {
                    ((RadioButton)Controls[i]).Checked = i == value;
                }
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void CreateButtons()
        {
            Controls.Clear();
            foreach (var item in Properties.Items)
            {
                var button = new RadioButton { Text = item.Description, AutoSize = true };
                button.CheckedChanged += (sender, e) =>
                {
                    if (button.Checked)
                    {
                        SelectedIndex = Controls.IndexOf(button);
                    }
                };
                Controls.Add(button);
            }
            EditValue = _editValue;
        }
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl()
        {
            Properties = new RepositoryItem(this);
        }

        public RepositoryItem Properties { get; }

        public object EditValue { get => Value; set => Value = Convert.ToInt32(value); }
    }

    /// <summary>
    /// Clicking does nothing beyond LinkLabel's own events, whereas a DevExpress HyperLinkEdit
    /// opens its link when clicked.
    /// </summary>
    public class HyperLinkEdit : LinkLabel
    {
        public HyperLinkEdit()
        {
            Properties = new RepositoryItem(this);
        }

        public RepositoryItem Properties { get; }

        public object EditValue { get => Text; set => Text = Convert.ToString(value); }
    }
}
