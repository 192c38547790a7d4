/*
 * Builds one browse tab per screen for choosing a play program file, and copies auto-play settings
 * between AutoPlaylistForScreenInfo objects and those tabs. The constructor picks the file pattern
 * from the program mode. In PlayProgram mode it creates one browse control per screen and keeps
 * them in _screenBrowseUIList, so a screen index is also a list index. Any other mode gets a
 * single browse control in _playListOrSign. SetPlaylist writes the four settings of one screen
 * into its control and GetPlaylist reads them back; outside PlayProgram mode both ignore
 * screenIndex and use the single control.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Security;

using Nova.Resource.Language;
using Nova.Windows.Forms;

namespace GallaRex
{
	public partial class UC_ChoosePlaylist : UserControl
	{
		/// <summary>
		/// Filled only in PlayProgram mode, with one entry per screen in screenList order, so entry
		/// i is the control for screen i.
		/// </summary>
		private List<UC_BrowseFile> _screenBrowseUIList = new List<UC_BrowseFile>();
		/// <summary>
		/// Set only outside PlayProgram mode when screenList is not null; this one browse control
		/// serves every screen index.
		/// </summary>
		private UC_BrowseFile _playListOrSign;
		/// <summary>
		/// Decides in SetPlaylist and GetPlaylist whether screenIndex selects an entry from the
		/// list or is ignored.
		/// </summary>
		private PlayProgramType _programMode;

        public UC_ChoosePlaylist(List<ScreenInfo> screenList, PlayProgramType programMode)
		{
			{
				InitializeComponent();

                // Stays empty if the mode matches none of the three branches below. Otherwise it
                // takes the description|pattern form, for example the PlayList title followed by
                // |*.pgst;.
                string strFilter = "";

				_programMode = programMode;

				if (programMode == PlayProgramType.PlayList)
				{
					strFilter = FormMain.GetLangInfoText("SimplePlayProgramTitle", "播放方案") + "|*.pgst;";
				}
				else if (programMode == PlayProgramType.PlayProgram)
				{
					strFilter = FormMain.GetLangInfoText("PlayProgramTitle", "播放方案") + "|*.plym;";
				}
				else if (programMode == PlayProgramType.SignPlayProgram)
				{
					strFilter = FormMain.GetLangInfoText("SignPlayProgramTitle", "播放方案") + "|*.splym;";
				}

				// With a null screenList no tab or browse control is created.
				if (screenList != null)
				{
					int i;
					string strName = "";
					TabPage newTabPage = null;

					if (programMode == PlayProgramType.PlayProgram)
					{
						for (i = 0; i < screenList.Count; i++)
						{
							//按照小屏幕的顺序排列
							strName = screenList[i].Name;
							newTabPage = new TabPage(strName);
							newTabPage.BackColor = Color.FromArgb(218, 234, 255);
							UC_BrowseFile newUC_BrowseFile = new UC_BrowseFile();
							newUC_BrowseFile.Title = FormMain.GetLangInfoText("PleaseSelectPlayProgram", "请选择要播放的播放方案文件");
							newUC_BrowseFile.Dock = DockStyle.Fill;
							newUC_BrowseFile.FileFilter = strFilter;
							newTabPage.Controls.Add(newUC_BrowseFile);
							_screenBrowseUIList.Add(newUC_BrowseFile);
							this.tabControl_Screen.TabPages.Add(newTabPage);
						}
					}
                    else
                    {
                        // Only the first screen names the single tab; the other entries of
                        // screenList are not used in this mode.
                        strName = screenList[0].Name;
                        newTabPage = new TabPage(strName);
                        newTabPage.BackColor = Color.FromArgb(218, 234, 255);
                        _playListOrSign = new UC_BrowseFile();
                        _playListOrSign.Title = FormMain.GetLangInfoText("PleaseSelectPlayProgram", "请选择要播放的播放方案文件");
                        _playListOrSign.Dock = DockStyle.Fill;
                        _playListOrSign.FileFilter = strFilter;
                        newTabPage.Controls.Add(_playListOrSign);
                        this.tabControl_Screen.TabPages.Add(newTabPage);
                    }
				}
			}
		}
        //分屏位置自动播放方案的设置从配置文件读出的值放到播放方案选择对象中去
		public void SetPlaylist(int screenIndex, AutoPlaylistForScreenInfo screenAutoStartInfo)
		{
			if (this._programMode == PlayProgramType.PlayProgram)
			{
				// An index at or beyond the number of screens is ignored, so nothing is written.
				if (_screenBrowseUIList.Count > screenIndex)
				{
					_screenBrowseUIList[screenIndex].FilePath = screenAutoStartInfo.selectPath;
                    _screenBrowseUIList[screenIndex].PreProGramPath = screenAutoStartInfo.preProgramPath;
                    _screenBrowseUIList[screenIndex].IsSelectPlay = screenAutoStartInfo.IsSelectProgram;
                    _screenBrowseUIList[screenIndex].IsPlayPreProgrm = screenAutoStartInfo.IsPlayPreProgram;
				}
			}
			else
			{
                _playListOrSign.FilePath = screenAutoStartInfo.selectPath;
                _playListOrSign.PreProGramPath = screenAutoStartInfo.preProgramPath;
                _playListOrSign.IsSelectPlay = screenAutoStartInfo.IsSelectProgram;
                _playListOrSign.IsPlayPreProgrm = screenAutoStartInfo.IsPlayPreProgram;
			}
		}
        //分屏位置自动播放方案的设置从选择对象中取值
		public AutoPlaylistForScreenInfo GetPlaylist(int screenIndex)
		{
			AutoPlaylistForScreenInfo screen = new AutoPlaylistForScreenInfo();
			if (this._programMode == PlayProgramType.PlayProgram)
			{
				if (_screenBrowseUIList.Count > screenIndex)
				{
					screen.selectPath = _screenBrowseUIList[screenIndex].FilePath;
					screen.preProgramPath = _screenBrowseUIList[screenIndex].PreProGramPath;
					screen.IsSelectProgram = _screenBrowseUIList[screenIndex].IsSelectPlay;
					screen.IsPlayPreProgram = _screenBrowseUIList[screenIndex].IsPlayPreProgrm;
				}
				else
				{
					// For a screen with no control this returns fixed defaults: an empty path,
					// IsSelectProgram false and IsPlayPreProgram true. preProgramPath keeps
					// whatever value the new object starts with.
					AutoPlaylistForScreenInfo nullScreen = new AutoPlaylistForScreenInfo();
					nullScreen.selectPath = "";
					nullScreen.IsSelectProgram = false;
					nullScreen.IsPlayPreProgram = true;
					return nullScreen;
				}
			}
			else
			{
                screen.selectPath = _playListOrSign.FilePath;
                screen.preProgramPath = _playListOrSign.PreProGramPath;
                screen.IsSelectProgram = _playListOrSign.IsSelectPlay;
                screen.IsPlayPreProgram = _playListOrSign.IsPlayPreProgrm;
			}
			return screen;
		}
	}
}
