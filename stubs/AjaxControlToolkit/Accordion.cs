// Stands in for the Accordion, AccordionPane and AccordionPaneCollection of the AjaxControlToolkit
// (not served by NuGet, not part of Mono). Written from the site's callers: the masters' menu
// (Panes.Remove/IndexOf, SelectedIndex, FindControl). No client script: each pane is an HTML
// details element whose summary is the pane header, open when the pane is the selected one.
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>
    /// A list of panes: every pane shows its header, the selected pane also shows its content open.
    /// </summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class Accordion : WebControl
    {
        private AccordionPaneCollection panes;

        public Accordion()
            : base(HtmlTextWriterTag.Div)
        {
        }

        /// <summary>
        /// The panes, in display order (they are the accordion's child controls).
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public AccordionPaneCollection Panes
        {
            get
            {
                if (panes == null)
                {
                    panes = new AccordionPaneCollection(this);
                }
                return panes;
            }
        }

        /// <summary>
        /// Index in Panes of the open pane; -1 (or any index out of range) leaves all panes closed.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                object value = ViewState["SelectedIndex"];
                return value == null ? 0 : (int)value;
            }
            set { ViewState["SelectedIndex"] = value; }
        }

        /// <summary>
        /// CSS class of the headers of the closed panes.
        /// </summary>
        public string HeaderCssClass { get; set; }

        /// <summary>
        /// CSS class of the header of the open pane (HeaderCssClass when empty).
        /// </summary>
        public string HeaderSelectedCssClass { get; set; }

        /// <summary>
        /// CSS class of the pane contents.
        /// </summary>
        public string ContentCssClass { get; set; }

        // Animation and sizing settings of the client behaviour, which this stand-in does not have.
        public bool FadeTransitions { get; set; }
        public int TransitionDuration { get; set; }
        public int FramesPerSecond { get; set; }
        public bool RequireOpenedPane { get; set; }
        public bool SuppressHeaderPostbacks { get; set; }
        public string AutoSize { get; set; }

        /// <summary>
        /// Looks the id up among the panes first, then as any control does.
        /// </summary>
        public override Control FindControl(string id)
        {
            foreach (AccordionPane pane in Panes)
            {
                if (pane.ID == id)
                {
                    return pane;
                }
            }
            return base.FindControl(id);
        }
    }

    /// <summary>
    /// One pane of an Accordion: a Header and a Content template, each instantiated once, so the
    /// controls declared in them are fields of the page or master and take part in its events.
    /// </summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class AccordionPane : WebControl
    {
        private readonly PlaceHolder headerContainer = new PlaceHolder();
        private readonly PlaceHolder contentContainer = new PlaceHolder();
        private ITemplate header;
        private ITemplate content;

        public AccordionPane()
        {
            Controls.Add(headerContainer);
            Controls.Add(contentContainer);
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateInstance(TemplateInstance.Single)]
        [Browsable(false)]
        public ITemplate Header
        {
            get { return header; }
            set
            {
                header = value;
                headerContainer.Controls.Clear();
                if (value != null)
                {
                    value.InstantiateIn(headerContainer);
                }
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateInstance(TemplateInstance.Single)]
        [Browsable(false)]
        public ITemplate Content
        {
            get { return content; }
            set
            {
                content = value;
                contentContainer.Controls.Clear();
                if (value != null)
                {
                    value.InstantiateIn(contentContainer);
                }
            }
        }

        /// <summary>
        /// Writes the pane as a details element: the header as its summary, the content below,
        /// open when this pane is the accordion's selected pane.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            Accordion accordion = Parent as Accordion;
            bool selected = accordion != null && accordion.Panes.IndexOf(this) == accordion.SelectedIndex;
            AddAttributesToRender(writer);
            if (selected)
            {
                writer.AddAttribute("open", "open");
            }
            writer.RenderBeginTag("details");

            string headerCss = accordion == null ? null : accordion.HeaderCssClass;
            if (selected && !string.IsNullOrEmpty(accordion.HeaderSelectedCssClass))
            {
                headerCss = accordion.HeaderSelectedCssClass;
            }
            if (!string.IsNullOrEmpty(headerCss))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, headerCss);
            }
            writer.RenderBeginTag("summary");
            headerContainer.RenderControl(writer);
            writer.RenderEndTag();

            if (accordion != null && !string.IsNullOrEmpty(accordion.ContentCssClass))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, accordion.ContentCssClass);
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            contentContainer.RenderControl(writer);
            writer.RenderEndTag();

            writer.RenderEndTag();
        }
    }

    /// <summary>
    /// The panes of an Accordion, kept as the accordion's child controls.
    /// </summary>
    public sealed class AccordionPaneCollection : IList
    {
        private readonly Accordion owner;

        internal AccordionPaneCollection(Accordion owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return owner.Controls.Count; }
        }

        public AccordionPane this[int index]
        {
            get { return (AccordionPane)owner.Controls[index]; }
        }

        public void Add(AccordionPane pane)
        {
            owner.Controls.Add(pane);
        }

        public void Insert(int index, AccordionPane pane)
        {
            owner.Controls.AddAt(index, pane);
        }

        /// <summary>
        /// Takes the pane out of the accordion: it is neither shown nor counted any more.
        /// </summary>
        public void Remove(AccordionPane pane)
        {
            owner.Controls.Remove(pane);
        }

        public void RemoveAt(int index)
        {
            owner.Controls.RemoveAt(index);
        }

        /// <summary>
        /// Position of the pane among the panes, -1 when it is not one of them (or null).
        /// </summary>
        public int IndexOf(AccordionPane pane)
        {
            return pane == null ? -1 : owner.Controls.IndexOf(pane);
        }

        public void Clear()
        {
            owner.Controls.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return owner.Controls.GetEnumerator();
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            set { throw new NotSupportedException(); }
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool IList.IsReadOnly
        {
            get { return false; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        int IList.Add(object value)
        {
            Add((AccordionPane)value);
            return Count - 1;
        }

        bool IList.Contains(object value)
        {
            return IndexOf(value as AccordionPane) >= 0;
        }

        int IList.IndexOf(object value)
        {
            return IndexOf(value as AccordionPane);
        }

        void IList.Insert(int index, object value)
        {
            Insert(index, (AccordionPane)value);
        }

        void IList.Remove(object value)
        {
            Remove((AccordionPane)value);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            owner.Controls.CopyTo(array, index);
        }
    }
}
