// Stands in for the CalendarExtender, MaskedEditExtender, FilteredTextBoxExtender, SliderExtender and
// ColorPickerExtender of the AjaxControlToolkit (not served by NuGet, not part of Mono). The site only
// declares them; they hold the settings the markup gives and add no client behaviour, so the target
// box takes typed input as it is.
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace AjaxControlToolkit
{
    /// <summary>
    /// Common part of the extenders: the control they extend, nothing rendered. Settings of the
    /// client behaviour that have no property here are kept as attributes.
    /// </summary>
    [NonVisualControl]
    [ParseChildren(true)]
    [PersistChildren(false)]
    public abstract class ExtenderControlBase : Control, IAttributeAccessor
    {
        private readonly Dictionary<string, string> attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public ExtenderControlBase()
        {
            Enabled = true;
        }

        /// <summary>
        /// ID of the control this extender works on.
        /// </summary>
        public string TargetControlID { get; set; }

        public string BehaviorID { get; set; }

        public bool Enabled { get; set; }

        public string GetAttribute(string key)
        {
            string value;
            return attributes.TryGetValue(key, out value) ? value : null;
        }

        public void SetAttribute(string key, string value)
        {
            attributes[key] = value;
        }

        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    /// <summary>
    /// Date picker of a text box.
    /// </summary>
    public class CalendarExtender : ExtenderControlBase
    {
        /// <summary>
        /// Date format written into the box, e.g. yyyy-MM-dd.
        /// </summary>
        public string Format { get; set; }

        public string PopupButtonID { get; set; }

        public string CssClass { get; set; }
    }

    /// <summary>
    /// Input mask of a text box.
    /// </summary>
    public class MaskedEditExtender : ExtenderControlBase
    {
        public MaskedEditExtender()
        {
            ClearMaskOnLostFocus = true;
        }

        /// <summary>
        /// Mask of the input, e.g. 99:99 or 9999-99-99.
        /// </summary>
        public string Mask { get; set; }

        public MaskedEditType MaskType { get; set; }

        public bool ClearMaskOnLostFocus { get; set; }
    }

    /// <summary>
    /// The kind of value a MaskedEditExtender takes.
    /// </summary>
    public enum MaskedEditType
    {
        None,
        Date,
        Number,
        Time,
        DateTime
    }

    /// <summary>
    /// Keystroke filter of a text box.
    /// </summary>
    public class FilteredTextBoxExtender : ExtenderControlBase
    {
        public FilteredTextBoxExtender()
        {
            FilterType = FilterTypes.Custom;
        }

        public FilterTypes FilterType { get; set; }

        public FilterModes FilterMode { get; set; }

        /// <summary>
        /// Characters allowed besides FilterType (FilterType includes Custom).
        /// </summary>
        public string ValidChars { get; set; }

        public string InvalidChars { get; set; }
    }

    /// <summary>
    /// Character classes a FilteredTextBoxExtender lets through; combine with commas in markup.
    /// </summary>
    [Flags]
    public enum FilterTypes
    {
        Custom = 1,
        Numbers = 2,
        UppercaseLetters = 4,
        LowercaseLetters = 8
    }

    /// <summary>
    /// Whether ValidChars or InvalidChars applies.
    /// </summary>
    public enum FilterModes
    {
        ValidChars,
        InvalidChars
    }

    /// <summary>
    /// Slider over a text box that holds a number.
    /// </summary>
    public class SliderExtender : ExtenderControlBase
    {
        public SliderExtender()
        {
            Maximum = 100;
        }

        /// <summary>
        /// ID of the control that shows the current value.
        /// </summary>
        public string BoundControlID { get; set; }

        public double Minimum { get; set; }

        public double Maximum { get; set; }

        public int Steps { get; set; }

        public int Decimals { get; set; }

        public int Length { get; set; }

        public SliderOrientation Orientation { get; set; }
    }

    /// <summary>
    /// Direction of a SliderExtender.
    /// </summary>
    public enum SliderOrientation
    {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// Colour picker of a text box that holds a colour in hex.
    /// </summary>
    public class ColorPickerExtender : ExtenderControlBase
    {
        public string PopupButtonID { get; set; }

        /// <summary>
        /// ID of the control whose background shows the chosen colour.
        /// </summary>
        public string SampleControlID { get; set; }

        public string SelectedColor { get; set; }
    }
}
