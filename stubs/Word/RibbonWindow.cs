// Stand-in for Microsoft Word: its window. A ribbon strip built from the add-in's customUI XML, the
// document's text with field codes, and below it the footnotes, the sources and the bibliography style.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;

namespace Word
{
    public class RibbonWindow : Form, IRibbonUI
    {
        private readonly WordApplication application;
        private readonly object ribbon;
        private readonly List<Action> refreshers = new List<Action>();
        private readonly Dictionary<string, Action<int>> actions = new Dictionary<string, Action<int>>();
        public readonly FlowLayoutPanel Strip = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        public readonly RichTextBox TextBox = new RichTextBox { Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericSansSerif, 11) };
        private readonly TextBox info = new TextBox { Dock = DockStyle.Bottom, Multiline = true, ReadOnly = true, Height = 140, ScrollBars = ScrollBars.Vertical };
        public readonly Label Status = new Label { Dock = DockStyle.Bottom, Height = 22 };
        private bool updating;

        public RibbonWindow(WordApplication application, object ribbon)
        {
            this.application = application;
            this.ribbon = ribbon;
            Text = "Dokument - Word (stand-in)";
            ClientSize = new Size(1000, 640);
            Controls.Add(TextBox);
            Controls.Add(info);
            Controls.Add(Status);
            Controls.Add(Strip);
            TextBox.TextChanged += (s, e) => TakeEdit();
            TextBox.SelectionChanged += (s, e) => { if (!updating) TakeSelection(); };
            ShowDocument();

            XElement ui = XElement.Parse((string)Call("GetCustomUI", "Microsoft.Word.Document"));
            foreach (XElement element in ui.Descendants())
                AddControl(element);
            Run(() => Call((string)ui.Attribute("onLoad"), this));
            Invalidate();
        }

        /// <summary>IRibbonUI.Invalidate: every get… callback is asked again.</summary>
        public new void Invalidate()
        {
            // Here every get callback is called again at once, and its errors go only to the
            // status line. Office's IRibbonUI.Invalidate instead marks the controls so that their
            // callbacks are queried when the ribbon next shows them.
            foreach (Action refresh in refreshers)
                Run(refresh, false);
        }

        /// <summary>What a person's click on the control does (for a drop-down: choosing the item at index).</summary>
        public void Press(string id, int index = 0)
        {
            if (!Strip.Controls[id].Enabled)
                throw new InvalidOperationException(id + " is disabled");
            actions[id](index);
        }

        private void AddControl(XElement element)
        {
            string Attr(string name) => (string)element.Attribute(name);
            RibbonControl control = new RibbonControl(Attr("id"));
            Control item;
            // Only button, dropDown and labelControl elements become controls here. Tabs, groups
            // and any other customUI elements add nothing, though Descendants still reaches the
            // controls nested inside them. Office builds all of these into the ribbon.
            switch (element.Name.LocalName)
            {
                case "button":
                    Button button = new Button { AutoSize = true, Text = Attr("label"), TextImageRelation = TextImageRelation.ImageBeforeText };
                    actions[control.Id] = index => Run(() => Call(Attr("onAction"), control));
                    button.Click += (s, e) => actions[control.Id](0);
                    if (Attr("getLabel") != null)
                        refreshers.Add(() => button.Text = (string)Call(Attr("getLabel"), control));
                    if (Attr("getImage") != null)
                        refreshers.Add(() => button.Image = (Image)Call(Attr("getImage"), control));
                    if (Attr("getEnabled") != null)
                        refreshers.Add(() => button.Enabled = (bool)Call(Attr("getEnabled"), control));
                    item = button;
                    break;
                case "dropDown":
                    ComboBox list = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
                    actions[control.Id] = index => Run(() => Call(Attr("onAction"), control, "item" + index, index));
                    list.SelectionChangeCommitted += (s, e) => actions[control.Id](list.SelectedIndex);
                    refreshers.Add(() =>
                    {
                        list.Items.Clear();
                        int count = (int)Call(Attr("getItemCount"), control);
                        for (int i = 0; i < count; i++)
                            list.Items.Add((string)Call(Attr("getItemLabel"), control, i));
                        int selected = (int)Call(Attr("getSelectedItemIndex"), control);
                        list.SelectedIndex = selected < count ? selected : -1;
                    });
                    item = list;
                    break;
                case "labelControl":
                    item = new Label { AutoSize = true, Text = Attr("label"), ForeColor = Color.DarkRed };
                    break;
                default:
                    return;
            }
            item.Name = control.Id;
            if (Attr("getVisible") != null)
                refreshers.Add(() => item.Visible = (bool)Call(Attr("getVisible"), control));
            Strip.Controls.Add(item);
        }

        private object Call(string name, params object[] args)
        {
            try
            {
                return ribbon.GetType().GetMethod(name).Invoke(ribbon, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Runs a callback against the document; an exception shows in the status line.</summary>
        private void Run(Action callback, bool show = true)
        {
            TakeSelection();
            try
            {
                callback();
                if (show)
                    Status.Text = "";
            }
            catch (Exception e)
            {
                Status.Text = e.GetType().Name + ": " + e.Message;
            }
            if (show)
                ShowDocument();
        }

        private void TakeSelection()
        {
            application.Document.Selection.Select(TextBox.SelectionStart, TextBox.SelectionStart + TextBox.SelectionLength);
        }

        /// <summary>A person's edit of the text goes into the document as one replacement.</summary>
        private void TakeEdit()
        {
            if (updating)
                return;
            Story story = application.Document.Main;
            string old = story.Text.ToString(), now = TextBox.Text;
            int prefix = 0, suffix = 0;
            while (prefix < Math.Min(old.Length, now.Length) && old[prefix] == now[prefix])
                prefix++;
            while (suffix < Math.Min(old.Length, now.Length) - prefix && old[old.Length - 1 - suffix] == now[now.Length - 1 - suffix])
                suffix++;
            story.Replace(prefix, old.Length - suffix, now.Substring(prefix, now.Length - suffix - prefix), null);
            story.CheckFields();
        }

        public void ShowDocument()
        {
            WordDocument document = application.Document;
            updating = true;
            TextBox.Text = document.Main.Text.ToString();
            for (int i = 0; i < document.Main.Italic.Count; i++)
                if (document.Main.Italic[i])
                {
                    TextBox.Select(i, 1);
                    TextBox.SelectionFont = new Font(TextBox.Font, FontStyle.Italic);
                }
            TextBox.Select(document.Selection.Start, document.Selection.End - document.Selection.Start);
            updating = false;

            List<string> lines = new List<string>();
            for (int i = 0; i < document.FootnoteList.Count; i++)
                lines.Add("[" + (i + 1) + "] " + document.FootnoteList[i].Story.Text);
            foreach (WordSource source in document.Bib.SourceList)
                lines.Add("Source " + source.Tag + ": " + source["Title"] + " (" + source["Year"] + ") " +
                    string.Join("; ", source.Xml.GetElementsByTagName("Person", WordBibliography.Ns).Cast<System.Xml.XmlElement>()
                        .Select(p => p["Last", WordBibliography.Ns]?.InnerText + ", " + p["First", WordBibliography.Ns]?.InnerText)));
            lines.Add("BibliographyStyle: " + document.Bib.BibliographyStyle);
            info.Text = string.Join(Environment.NewLine, lines);
        }

        private class RibbonControl : IRibbonControl
        {
            public RibbonControl(string id)
            {
                Id = id;
            }

            public string Id { get; }
        }
    }
}
