// Stand-in for the Word automation interop (Interop.Word: ApplicationClass, Documents, Document,
// PageSetup). There is no Word here: the application keeps the documents the code adds, with the
// page setup the code sets.
using System.Collections.Generic;

namespace Word
{
    public enum WdPaperSize
    {
        wdPaperCustom = 41,
    }

    public class PageSetup
    {
        public WdPaperSize PaperSize;
        public float LeftMargin;
        public float RightMargin;
        public float TopMargin;
        public float BottomMargin;
        public float PageWidth;
        public float PageHeight;
    }

    public class Document
    {
        private readonly Documents _owner;

        internal Document(Documents owner)
        {
            this._owner = owner;
            this.PageSetup = new PageSetup();
        }

        public PageSetup PageSetup { get; private set; }

        /// <summary>Closes the document (the arguments: save changes, format, route).</summary>
        public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
            this._owner.Remove(this);
        }
    }

    public class Documents : List<Document>
    {
        /// <summary>Adds a new, empty document (the arguments: template, as template, type, visible).</summary>
        public Document Add(ref object template, ref object newTemplate, ref object documentType, ref object visible)
        {
            Document document = new Document(this);
            base.Add(document);
            return document;
        }
    }

    public class ApplicationClass
    {
        public ApplicationClass()
        {
            this.Documents = new Documents();
        }

        public Documents Documents { get; private set; }

        public bool Visible { get; set; }

        /// <summary>Quits, closing every document (the arguments: save changes, format, route).</summary>
        public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
            this.Documents.Clear();
        }
    }
}
