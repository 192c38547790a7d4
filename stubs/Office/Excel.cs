// Stand-in for the Excel automation interop (Interop.Excel: ApplicationClass, Workbooks,
// Workbook). There is no Excel here: the application keeps the workbooks the code adds.
using System.Collections.Generic;

namespace Excel
{
    public enum XlWBATemplate
    {
        xlWBATWorksheet = -4167,
    }

    public class Workbook
    {
        private readonly Workbooks _owner;

        internal Workbook(Workbooks owner)
        {
            this._owner = owner;
        }

        /// <summary>Closes the workbook (the arguments: save changes, file name, route).</summary>
        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
            this._owner.Remove(this);
        }
    }

    public class Workbooks : List<Workbook>
    {
        /// <summary>Adds a new workbook made from <paramref name="template"/>.</summary>
        public Workbook Add(object template)
        {
            Workbook workbook = new Workbook(this);
            base.Add(workbook);
            return workbook;
        }
    }

    public class ApplicationClass
    {
        public ApplicationClass()
        {
            this.Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; private set; }

        public bool Visible { get; set; }

        public void Quit()
        {
            this.Workbooks.Clear();
        }
    }
}
