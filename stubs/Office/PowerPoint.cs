// Stand-in for the PowerPoint automation interop (Interop.PowerPoint: Application,
// Presentations, Presentation, Slides, PageSetup). There is no PowerPoint here: the application
// keeps the presentations the code adds, with their slides and slide size, and whether it was made
// visible or quit.
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace PowerPoint
{
    public enum PpSlideLayout
    {
        ppLayoutTitle = 1,
    }

    public class Slide
    {
        public Slide(PpSlideLayout layout)
        {
            this.Layout = layout;
        }

        public PpSlideLayout Layout { get; private set; }
    }

    public class Slides : List<Slide>
    {
        /// <summary>Inserts a slide of <paramref name="layout"/> at <paramref name="index"/> (from 1).</summary>
        public Slide Add(int index, PpSlideLayout layout)
        {
            Slide slide = new Slide(layout);
            base.Insert(index - 1, slide);
            return slide;
        }
    }

    public class PageSetup
    {
        /// <summary>Slide size in points (10 x 7.5 inches by default).</summary>
        public float SlideWidth = 720f;
        public float SlideHeight = 540f;
    }

    public class Presentation
    {
        private readonly Presentations _owner;

        internal Presentation(Presentations owner, MsoTriState withWindow)
        {
            this._owner = owner;
            this.WithWindow = withWindow;
            this.Slides = new Slides();
            this.PageSetup = new PageSetup();
        }

        public MsoTriState WithWindow { get; private set; }

        public Slides Slides { get; private set; }

        public PageSetup PageSetup { get; private set; }

        public void Close()
        {
            this._owner.Remove(this);
        }
    }

    public class Presentations : List<Presentation>
    {
        public Presentation Add(MsoTriState withWindow)
        {
            Presentation presentation = new Presentation(this, withWindow);
            base.Add(presentation);
            return presentation;
        }
    }

    public class Application
    {
        public Application()
        {
            this.Presentations = new Presentations();
            this.Visible = MsoTriState.msoFalse;
        }

        public Presentations Presentations { get; private set; }

        public MsoTriState Visible { get; set; }

        public bool HasQuit { get; private set; }

        public void Quit()
        {
            this.Presentations.Clear();
            this.Visible = MsoTriState.msoFalse;
            this.HasQuit = true;
        }
    }

    public class ApplicationClass : Application
    {
    }
}
