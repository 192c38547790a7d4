// Stand-in for the PowerPoint automation interop (Interop.PowerPoint: Application,
// Presentations, Presentation, Slides, PageSetup, SlideShowSettings, SlideShowWindow, SlideShowView).
// There is no PowerPoint here: the application keeps the presentations the code adds or opens (an
// opened file must exist), with their slides and slide size, the slide shows run with the position
// the code gives their windows (no slide is drawn). As
// PowerPoint is one program, every Application object made before it quits is the same one.
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace PowerPoint
{
    public enum PpSlideLayout
    {
        ppLayoutTitle = 1,
    }

    public class Slide
    {
    }

    public class Slides : List<Slide>
    {
        /// <summary>Inserts a slide of <paramref name="layout"/> at <paramref name="index"/> (from 1).</summary>
        public Slide Add(int index, PpSlideLayout layout)
        {
            Slide slide = new Slide();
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

        internal Presentation(Presentations owner)
        {
            this._owner = owner;
            this.Slides = new Slides();
            this.PageSetup = new PageSetup();
            this.SlideShowSettings = new SlideShowSettings(this);
        }

        internal Presentation(Presentations owner, string fileName)
            : this(owner)
        {
            this.FullName = fileName;
        }

        internal Presentations Owner
        {
            get { return this._owner; }
        }

        /// <summary>The file it was opened from (empty for a new one).</summary>
        public string FullName { get; private set; } = "";

        public SlideShowSettings SlideShowSettings { get; private set; }

        /// <summary>The window of the running slide show, null when none runs.</summary>
        public SlideShowWindow SlideShowWindow { get; internal set; }

        public Slides Slides { get; private set; }

        public PageSetup PageSetup { get; private set; }

        public void Close()
        {
            if (this.SlideShowWindow != null)
            {
                this.SlideShowWindow.View.Exit();
            }
            this._owner.Remove(this);
        }
    }

    public class SlideShowSettings
    {
        private readonly Presentation _presentation;

        internal SlideShowSettings(Presentation presentation)
        {
            this._presentation = presentation;
        }

        /// <summary>Starts the slide show (or gives the one running) and returns its window.</summary>
        public SlideShowWindow Run()
        {
            if (this._presentation.SlideShowWindow == null)
            {
                SlideShowWindow window = new SlideShowWindow(this._presentation);
                this._presentation.SlideShowWindow = window;
                this._presentation.Owner.Application.SlideShowWindows.Add(window);
            }
            return this._presentation.SlideShowWindow;
        }
    }

    public class SlideShowWindow
    {
        internal SlideShowWindow(Presentation presentation)
        {
            this.Presentation = presentation;
            this.View = new SlideShowView(this);
        }

        public Presentation Presentation { get; private set; }

        public SlideShowView View { get; private set; }

        /// <summary>Position and size in points.</summary>
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class SlideShowView
    {
        private readonly SlideShowWindow _window;

        internal SlideShowView(SlideShowWindow window)
        {
            this._window = window;
        }

        /// <summary>Ends the slide show: its window goes.</summary>
        public void Exit()
        {
            if (this._window.Presentation.SlideShowWindow == this._window)
            {
                this._window.Presentation.SlideShowWindow = null;
            }
            this._window.Presentation.Owner.Application.SlideShowWindows.Remove(this._window);
        }
    }

    public class SlideShowWindows : List<SlideShowWindow>
    {
    }

    public class Presentations : List<Presentation>
    {
        internal Presentations(Application application)
        {
            this.Application = application;
        }

        internal Application Application { get; private set; }

        public Presentation Add(MsoTriState withWindow)
        {
            Presentation presentation = new Presentation(this);
            base.Add(presentation);
            return presentation;
        }

        /// <summary>Opens the presentation file; a missing file fails as in PowerPoint.</summary>
        public Presentation Open(string fileName, MsoTriState readOnly, MsoTriState untitled, MsoTriState withWindow)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                throw new COMException("PowerPoint could not open the file " + fileName);
            }
            Presentation presentation = new Presentation(this, Path.GetFullPath(fileName));
            base.Add(presentation);
            return presentation;
        }
    }

    public class Application
    {
        /// <summary>The running program's state, shared by its Application objects until it quits.</summary>
        private class Program
        {
            public Presentations Presentations;
            public SlideShowWindows SlideShowWindows = new SlideShowWindows();
        }

        private static readonly object _lock = new object();
        private static Program _running;
        private readonly Program _program;

        public Application()
        {
            lock (_lock)
            {
                if (_running == null)
                {
                    _running = new Program();
                    _running.Presentations = new Presentations(this);
                }
                this._program = _running;
            }
        }

        public Presentations Presentations
        {
            get { return this._program.Presentations; }
        }

        public SlideShowWindows SlideShowWindows
        {
            get { return this._program.SlideShowWindows; }
        }

        public MsoTriState Visible { get; set; }

        public void Quit()
        {
            this._program.SlideShowWindows.Clear();
            this._program.Presentations.Clear();
            lock (_lock)
            {
                if (_running == this._program)
                {
                    _running = null;
                }
            }
        }
    }

    public class ApplicationClass : Application
    {
    }
}
