/*
 * Handles the main form's events from display-screen windows, playlist and emergency-insertion
 * players, Windows messages, the keyboard and mouse lock hooks, caught exceptions, the controller
 * handshake result and TCP play commands. Most handlers turn the sender into a screen index by
 * looking it up in per-screen lists such as _screenFormList, the player lists or
 * _dspScreenInfList. They then change the matching entry in the shared
 * SysConfig.sysData.ScreenList and often persist it with SysConfig.SaveInfo. The emergency start
 * and stop handlers pair PausePlay and ResumePlay with hiding and showing the regular play window
 * and editor control. Handlers that may run off the UI thread call themselves again through Invoke
 * or BeginInvoke before touching controls.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;

using DevComponents.DotNetBar;

using Nova.Assistant;
using Nova.Dispatch;
using Nova.Drawing;
using Nova.FilePlayers;
using Nova.Hook;
using Nova.LCT;
using Nova.Message.Common;
using Nova.Net;
using Nova.PlayLog;
using Nova.Player;
using Nova.Players;
using Nova.ProcessInteraction;
using Nova.Resource.Language;
using Nova.Runtime;
using Nova.Sender;
using SelmeTro;
using SelmeTro.Net;
using SelmeTro.Player;
using SelmeTro.UI;
using Nova.Systems;
using Nova.Windows.Forms;
using Nova.Xml;

namespace GallaRex
{	
	public partial class FormMain : DevComponents.DotNetBar.Office2007Form
	{
		#region 与播放器程序有关的事件

        /// <summary>
        /// 显示屏上实时回发的按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisplayScreen_KeyDown(Object sender, KeyEventArgs e)
        {
            // The index is kept in the shared _curPlayerIndexForCMenu field, so the emergency menu
            // handlers called further down act on this screen. A sender that is not in
            // _screenFormList gives -1, and the method ends before any key is examined.
            _curPlayerIndexForCMenu = _screenFormList.IndexOf((Form)sender);
            if (_curPlayerIndexForCMenu < 0)
            {
                return;
            }
            // Shift+H hides the screen and saves that choice. Shift+L flips the screen's lock
            // flag. Other Shift combinations do nothing here.
            if (e.Shift)
            {
                switch (e.KeyCode)
                {
                    case Keys.H:        // 不显示
                        Form currSrceen = _screenFormList[_curPlayerIndexForCMenu];
                        currSrceen.Visible = false;     /*该句会致使"DisplayScreen_VisibleChanged"函数掉用!*/
                        // The VisibleChanged handler raised by the line above only updates the
                        // in-memory flag, so it is set again here and then written out by
                        // SaveInfo.
                        SysConfig.sysData.ScreenList[_curPlayerIndexForCMenu].IsVisible = false;
                        SysConfig.SaveInfo();
                        InitDoubleOperMenuItem();       /*用于更新"双击操作"的菜单项,当屏幕可见时,要有退出全屏的菜单*/
                        break;
                    case Keys.L:            //锁定窗体,Lock
                        // This is a toggle, so pressing Shift+L twice returns the flag to its
                        // first value. The setting is saved before UpdateScreenInfo refreshes this
                        // screen from it.
                        SysConfig.sysData.ScreenList[_curPlayerIndexForCMenu].IsLocked = !SysConfig.sysData.ScreenList[_curPlayerIndexForCMenu].IsLocked;
                        SysConfig.SaveInfo();
                        UpdateScreenInfo(_curPlayerIndexForCMenu);
                        break;
                    default:
                        break;
                }
            }

            #region 对紧急插播的笔记本的"Ctrl + 字母"做处理，因为是否以下的快捷键是系统默认的
			// This check runs whether or not Shift was held. Ctrl+S, Ctrl+Q and Ctrl+T all stop
			// the insertion, Ctrl+P pauses it and Ctrl+R resumes it.
			if (IsEmergencyInsertInPlay(_curPlayerIndexForCMenu))
			{
				if (e.Control)
				{
					switch (e.KeyCode)
					{
						case Keys.S:
						case Keys.Q:
							// Calls the context-menu handler directly with a null sender and
							// EventArgs.Empty, as if the item had been clicked; the target screen
							// was already put in _curPlayerIndexForCMenu at the top.
							toolStripMenuItem_StopEmerInsertStop_Click(null, EventArgs.Empty);
							break;
						case Keys.T:
							toolStripMenuItem_StopEmerInsertStop_Click(null, EventArgs.Empty);
							break;
						case Keys.P:
							toolStripMenuItem_PauseEmerInsertPlay_Click(null, EventArgs.Empty);
							break;
						case Keys.R:
							toolStripMenuItem_ResumeEmerInsertPlay_Click(null, EventArgs.Empty);
							break;
					}
				}
			}
            #endregion
        }

        /// <summary>
        /// 更新窗体的可视信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisplayScreen_VisibleChanged(Object sender, EventArgs e)
        {
            // If the sender is not a Form, the "as" cast yields null, IndexOf returns -1 and
            // nothing changes.
            Form currForm = sender as Form;
            int nIndex = _screenFormList.IndexOf(currForm);
			if (nIndex == -1)
			{
				return;
			}
			// Stops the ScreenList indexer below from going out of range when there are more forms
			// than configured screens.
			if (nIndex >= SysConfig.sysData.ScreenList.Count)	// 可能准备重启电脑,正在退出那个
			{
				return;
			}
            // Only the in-memory flag changes here, with no SaveInfo. The double-click menu is
            // then rebuilt so its items match the new visibility.
            SysConfig.sysData.ScreenList[nIndex].IsVisible = currForm.Visible;
            InitDoubleOperMenuItem();
        }

        /// <summary>
        /// 保存窗体"边框类型"改变的信息到XML文件中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DisplayScreen_WindowBorderStyleChangedEvent(object sender, EventArgs e)
        {
            Form currForm = sender as Form;
            int nIndex = _screenFormList.IndexOf(currForm);
			if (nIndex == -1)
			{
				return;
			}
            // The cast throws InvalidCastException if a form in _screenFormList is not a
            // DisplayForm. The new border type is saved straight away.
            SysConfig.sysData.ScreenList[nIndex].BorderType = ((DisplayForm)currForm).WndBorderType;

            SysConfig.SaveInfo();
        }

		/// <summary>
		/// 在播放WMV前,对WMV进行MD5校验
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void PlayerForList_PreparePlayMediaEvent(object sender, PreparePlayMediaOfPageEventArgs e)
		{
			// With MD5 checking switched off globally, the sender is not even looked up.
			if (!_bEnableMd5Check)
			{
				return;
			}
			// The sender is searched in the regular, insert and sign playlist player lists, in
			// that order, and the first hit gives the index. For example, a sender absent from the
			// regular list but at position 1 of _insertPlayerList gives index 1, and
			// _playProgramCanMd5Check[1] then decides whether to check.
			int index = _playlistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
			if (index == -1)
			{
				index = _insertPlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
				if (index == -1)
				{
					index = _signPlaylistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
				}
			}
			if (index == -1)
			{
				return;
			}
			// The check runs only for indexes whose flag is set. DoMediaMd5Check receives the
			// event arguments that describe the media about to play.
			if (_playProgramCanMd5Check[index])
			{
				DoMediaMd5Check(e);
			}
		}

        /// <summary>
        /// Empty handler: nothing is done before background music is prepared.
        /// </summary>
        void PlayerForList_PreparePlayBackMusicEvent(object sender, PreparePlayBackMusicEventArgs e)
        {
        }

        void PlayerForList_MouseUpOnScreenEvent(object sender, MouseEventInPlayScreenArgs e)
        {
			// 编辑状态的不弹出菜单
			if (e.baseMouseArgs.Button == MouseButtons.Right &&		// 重启设置在编辑模式下允许设置
			    _runModeType != RunModeType.Edit)
			{
				PlayerForPagePlaylistFile fp = (PlayerForPagePlaylistFile)sender;
				// The sender's index is taken from the regular player list, or else from the
				// insert list. The context menu opens at the click point only when that screen has
				// an emergency insertion playing; regular playback opens no menu here.
				_curPlayerIndexForCMenu = _playlistFilePlayerList.IndexOf(fp);
                if (_curPlayerIndexForCMenu < 0)
                {
                    _curPlayerIndexForCMenu = _insertPlayerList.IndexOf(fp);
                }
				if (_curPlayerIndexForCMenu >= 0)
				{
					if (IsEmergencyInsertInPlay(_curPlayerIndexForCMenu))
					{
						contextMenuStrip_Play.Show(e.ScreenForm, e.baseMouseArgs.Location);	// 某个实时播出的菜单
						return;
					}
				}
				else
				{
					// A sender found in neither list takes its index from the sign playlist list.
					// No menu is shown in this branch, and the index is only stored.
					_curPlayerIndexForCMenu = _signPlaylistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
				}
			}
        }

		/// <summary>
		/// 当程序编辑器的"开始播放"标志主窗口相应
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PlayProgramEditUC_StartPlayEvent(Object sender, EventArgs e)
		{
			// 点击工具栏的"开始播放"
			toolStripMenuItem_Play_Click(this, e);
		}
		#endregion

		#region 与紧急插播有关的事件
		void EmergencyPlayer_EmergencyInsertStoppedEvent(Object sender, EventArgs e)
		{
			// Only the first screen whose EmergencyPlayer is the sender is restored, because the
			// loop breaks after it. The Play button at the end is re-enabled even when no screen
			// matches.
			EmergencyInsertPlayer emergencyPlayer = (EmergencyInsertPlayer)sender;
			for (int i = 0; i < _dspScreenInfList.Count; i++)
			{
				if (_dspScreenInfList[i].EmergencyPlayer == emergencyPlayer)
				{
					// ①、刷新插播，显示播放窗口
					if (_dspScreenInfList[i].PlayerForInsertList != null)
					{
						// 暂停状态下终止紧急插播,刷新紧急播出的窗口
						if (_dspScreenInfList[i].PlayerForInsertList != null && _dspScreenInfList[i].PlayerForInsertList.StateOfPlayer == PlayerState.Paused)
						{
							_dspScreenInfList[i].PlayerForInsertList.InvalidatePlayScreen();
						}
						// 暂停状态下终止紧急插播,刷新实时播出的窗口
						else if (_dspScreenInfList[i].RegularPlayerForList != null && _dspScreenInfList[i].RegularPlayerForList.StateOfPlayer == PlayerState.Paused)
						{
							_dspScreenInfList[i].RegularPlayerForList.InvalidatePlayScreen();
						}
					}

					// ②、继续播放
					ResumePlay(i);

					// ③、激活普通播放的窗口
					/// 黑屏播放或者以图文播放方式和音频播放方式播放时,启动画面窗口不可见消失,播放终止,无需启动节目单,激活窗口
					if (_dspScreenInfList[i].PlayEditorType == PlayProgramType.PlayList ||      // 播放软件的"播放节目单"方式
					    _dspScreenInfList[i].PlayEditorType == PlayProgramType.PlayProgram)     // 播放软件的"播放节目"方式
					{
                        // Only the PlayList and PlayProgram modes have a dispatcher window to show
                        // again. The note control below is hidden in every mode.
                        _dspScreenInfList[i].PlayProgramDispatcher.SetPlayWindowVisible(true);
					}
                    _dspScreenInfList[i].EmergencyPlayNoteUC.Visible = false;

					// ④、激活普通播放的编辑器控件
					if (_dspScreenInfList[i].PlayEditorType == PlayProgramType.PlayList ||
						_dspScreenInfList[i].PlayEditorType == PlayProgramType.PlayProgram)
					{
						UC_PlayProgram ucPlayProgEdit = _dspScreenInfList[i].PlayProgramEditUC as UC_PlayProgram;
						if (ucPlayProgEdit != null)
						{
							ucPlayProgEdit.Visible = true;
						}
					}
					else if (_dspScreenInfList[i].PlayEditorType == PlayProgramType.SignPlayProgram)
					{
						UC_PlayList ucPlayList = _dspScreenInfList[i].PlayProgramEditUC as UC_PlayList;
						if (ucPlayList != null)
						{
							ucPlayList.Visible = true;
						}
					}
					// Restores the in-screen play menu that the started handler turned off.
					_dspScreenInfList[i].PlayProgramEditUC.IsShowPlayMenuInScreenFrm = true;

					// ⑤、激活通知播的窗口
					try
					{
						// The notification player list is indexed by the same screen index. Any
						// exception, such as a missing entry, is swallowed so the Play button is
						// still re-enabled.
						_notifyCtrlFrm.NotificationControlUC.NotifyPlayerlist[i].ActivePlayingNotification();
					}
					catch 
					{ }

					break;
				}
			}

			// ⑥、通知播放控制窗口，允许点击"开始播放"
			toolStripButton_Play.Enabled = true;
		}

        void EmergencyPlayer_EmergencyInsertPausedEvent(Object sender, EventArgs e)
        {
            // A pause only changes the note text and colour on the matching screen. The regular
            // play window stays hidden until the stopped event arrives.
            EmergencyInsertPlayer emergencyPlayer = (EmergencyInsertPlayer)sender;
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                if (_dspScreenInfList[i].EmergencyPlayer == emergencyPlayer)
                {
					_dspScreenInfList[i].EmergencyPlayNoteUC.Note = GetLangInfoText("EmergencyInsertPaused", "紧急插播被暂停!");
					_dspScreenInfList[i].EmergencyPlayNoteUC.NoteColor = Color.BlueViolet;
                    break;
                }
            }
        }

		void EmergencyPlayer_EmergencyInsertStartedEvent(Object sender, EventArgs e)
		{
			// 紧急插播控制窗口能响应的屏幕数目(-1到screenCount-1)
			int screenCount = GetScreenCount(0);
			EmergencyInsertPlayer emergencyPlayer = (EmergencyInsertPlayer)sender;
			for (int i = 0; i < _dspScreenInfList.Count; i++)
			{
				if (_dspScreenInfList[i].EmergencyPlayer == emergencyPlayer)
				{
					// ①、暂停普通播放
					PausePlay(i);

					// ②、切换显示,普通播放暂停,激活插播播放窗口,并更新通知消息
					if (_dspScreenInfList[i].PlayEditorType == PlayProgramType.PlayList ||
						_dspScreenInfList[i].PlayEditorType == PlayProgramType.PlayProgram)
					{
                        _dspScreenInfList[i].PlayProgramDispatcher.SetPlayWindowVisible(false);
					}
                    // The note is shown for every mode, while the dispatcher window is hidden only
                    // for PlayList and PlayProgram screens.
                    _dspScreenInfList[i].EmergencyPlayNoteUC.Visible = true;
					_dspScreenInfList[i].EmergencyPlayNoteUC.Note = GetLangInfoText("EmergencyInsertPlaying", "正在播放紧急插播!");
                    _dspScreenInfList[i].EmergencyPlayNoteUC.NoteColor = Color.Green;

					// ③、切换界面
					if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList ||
						_dspScreenInfList[i].PlayEditorType == PlayProgramType.PlayProgram)
					{
						UC_PlayProgram ucPlayProgEdit = _dspScreenInfList[i].PlayProgramEditUC as UC_PlayProgram;
						if (ucPlayProgEdit != null)
						{
							ucPlayProgEdit.Visible = false;
						}
					}
					else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
					{
						UC_PlayList ucPlayList = _dspScreenInfList[i].PlayProgramEditUC as UC_PlayList;
						if (ucPlayList != null)
						{
							ucPlayList.Visible = false;
						}
					}
					// Hides the play menu inside the screen form while the insertion runs. The
					// stopped handler turns it back on.
					_dspScreenInfList[i].PlayProgramEditUC.IsShowPlayMenuInScreenFrm = false;

					// ④、关闭实时插播的所有设置菜单
					if (i == screenCount)
					{
						// The Play button is disabled only when the matching screen index equals
						// the value returned by GetScreenCount(0). The stopped handler re-enables
						// it whatever the index.
						toolStripButton_Play.Enabled = false;
					}

					break;
				}
			}
		}

		void EmergencyRealPlayer_MouseUpOnScreenEvent(object sender, MouseEventInPlayScreenArgs e)
		{
			// 编辑状态的不弹出菜单
			if (e.baseMouseArgs.Button == MouseButtons.Right &&		// 重启设置在编辑模式下允许设置
			    _runModeType !=  RunModeType.Edit)
			{
				// Reset first, so an index left over from an earlier click is never used if no
				// screen matches below.
				_curPlayerIndexForCMenu = -1;
				PlayerForPagePlaylistFile fp = (PlayerForPagePlaylistFile)sender;
				// Only a player that is playing or paused, not stopped or ended, gets a menu. The
				// index is set to the matching screen just before the menu opens.
				if (fp != null && fp.StateOfPlayer != PlayerState.Stopped && fp.StateOfPlayer != PlayerState.Ended)
				{
					for (int i = 0; i < _dspScreenInfList.Count; i++)
					{
						if (_dspScreenInfList[i].EmergencyPlayer.RealPlayer == fp)
						{
							_curPlayerIndexForCMenu = i;
							contextMenuStrip_Play.Show(e.ScreenForm, e.baseMouseArgs.Location);	// 某个紧急插播播放窗口使用的菜单
						}
					}
				}
			}
		}
		#endregion

        #region 获得U盘信息的事件响应
        /// <summary>
        /// 获取可移动设备等存储设备信息，并处理
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
			// Not re-entered: under Mono each nested DoEvents can meet a new message (WM_SETCURSOR)
			// and the nesting never ends (stack overflow at start).
			if (!_formLoadOver && !_bInWndProcDoEvents)
			{	// 保证在界面未load完成之前响应操作使程序提前初始化有值的问题
				// The flag is cleared right after DoEvents returns, so the next top-level message
				// can pump again until _formLoadOver is set.
				_bInWndProcDoEvents = true;
				Application.DoEvents();
				_bInWndProcDoEvents = false;
			}

            #region 窗口显示改变
            try
            {
                // WM_DISPLAYCHANGE arrives when the display settings change. Each screen's X is
                // moved by one, the screens are refreshed, and then X is moved back and they are
                // refreshed again. For example, a screen at X=1920 is refreshed at 1921 and then
                // at 1920. Any exception aborts the rest of this block silently.
                if (m.Msg == WM_DISPLAYCHANGE)
                {
                    Trace.WriteLine(_debugTag + "-WM_DISPLAYCHANGE");

                    for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
                    {
                        SysConfig.sysData.ScreenList[i].X += 1;     //不添加1,有时候会检测不到事件
                    }
					Trace.WriteLine(_debugTag + "WndProc-增加1:" + SysConfig.sysData.ScreenList[0].X);
                    for (int i = 0; i < _dspScreenInfList.Count; i++)
                    {
                        UpdateScreenInfo(i);
                    }

                    for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
                    {
                        SysConfig.sysData.ScreenList[i].X -= 1;     //恢复窗口位置
                    }
					Trace.WriteLine(_debugTag + "WndProc-减少1:" + SysConfig.sysData.ScreenList[0].X);
                    for (int i = 0; i < _dspScreenInfList.Count; i++)
                    {
                        UpdateScreenInfo(i);
                    }
                }
            }
            catch
            {
            }
            #endregion

            #region 处理可移动设备事件

            // WM_DEVICECHANGE: only the arrival and removal codes below are handled. Other codes,
            // and any exception, fall through to default processing.
            if (m.Msg == WM_DEVICECHANGE)
            {
                try
                {
                    string diskName;
                    IntPtr wParam = m.WParam; // 说明设备状态改变，WPARAM指定a device-change event
                    switch (wParam.ToInt32())
                    {
                        case 0x8000: // U盘设备到达
                            Trace.WriteLine(_debugTag + "设备到达！当前U盘即插播放状态:" + SysConfig.sysData.IsUDiskPlay.ToString());
                            if (SysConfig.sysData.IsUDiskPlay)
                            {
                                // 根据设备的差别判断出是U盘设备到达
                                if (GetAddedOrRemovedDisk(_lastLogicalDevices, Environment.GetLogicalDrives(), out diskName))
                                {
                                    Trace.WriteLine(_debugTag + "插入U盘名称:" + diskName);
                                    UDiskArrival(diskName);
                                }
                                else
                                {
                                    Trace.WriteLine(_errorTag + "无法获取插入的盘符!");
                                }
                            }
                            // The snapshot is refreshed on every arrival, even when USB-disk play
                            // is off, so the next comparison starts from the current drives.
                            _lastLogicalDevices = Environment.GetLogicalDrives();
                            break;
                        case 0x8004: //设备移除
                            Trace.WriteLine(_debugTag + "有U盘移除!");
                            // UDiskRemoved runs for every removal, whether or not USB-disk play is
                            // enabled.
                            UDiskRemoved();
                            _lastLogicalDevices = Environment.GetLogicalDrives();
                            break;
                    }
                }
                catch
                {
                } 
            }

            #endregion

            #region  解决消息和函数同步的问题

            // 判断当前前窗口是否有方法需要调用(主要是禁用Alt + F4的操作)
            if(m.Msg == 0x0112)
            {
                // 0x0112 is WM_SYSCOMMAND. Command 8 is the "设置主窗口位置" item that
                // SetupSystemMenu adds. 0xF060 is SC_CLOSE: with Alt held (Alt+F4) the message is
                // dropped; the close button still closes the window.
                if(m.WParam.ToInt32() == 8)
                {
                    // After SetCursor, the message still goes on to base.WndProc below.
                    SetCursor();
                }
                else if ((m.WParam.ToInt32() & 0xFFF0) == 0xF060 && (Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                {
                    return;
                }
            }
            // Every message not returned early gets default handling, including the display and
            // device messages handled above.
            base.WndProc(ref m);
            #endregion
        }
        #endregion

		#region 键盘锁-钩子事件响应处理
		/// <summary>
		/// 响应hook_KeyUp事件,在锁定状态下,按下"Esc"弹出密码解锁窗口
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Hook_KeyUp(object sender, KeyEventArgs e)
		{
			// Hook events can arrive on another thread. In that case the handler calls itself
			// again on the UI thread through a blocking Invoke. While the password window is
			// visible, every key goes to it and nothing else runs.
			if (!InvokeRequired)
			{
				// 解除密码锁定
				if (_keyPasswordWindow.Visible)
				{
					_keyPasswordWindow.Hook_KeyUp(e);
					return;
				}

				if (e.KeyCode == Keys.Escape)
				{
					#region 按下ESC激活密码窗口
					// 设置密码更新标志
					if (_bSetPasswordFromMessage)
					{
						// After a password has been set by message, both the configured password
						// and the received one are handed to the window; otherwise only the
						// configured one is.
						_keyPasswordWindow.Password = new string[2] { SysConfig.sysData.UnLockPassword, _unLockPasswordFromMessage };
					}
					else
					{
						_keyPasswordWindow.Password = new string[1] { SysConfig.sysData.UnLockPassword };
					}

					// 计算密码窗口的位置
					_keyPasswordWindow.StartPosition = FormStartPosition.Manual;
					int pos_x;
					int pos_y;
					// When the main form is minimized, the window is centred on the virtual screen
					// that spans all monitors. Otherwise it is centred over the main form. For
					// example, a form at (100,100) sized 800x600 with a 300x200 window gives
					// (350,300).
					if (WindowState == FormWindowState.Minimized)
					{
						Rectangle rct = SystemInformation.VirtualScreen;
						pos_x = (rct.Width - _keyPasswordWindow.Width) / 2;
						pos_y = (rct.Height - _keyPasswordWindow.Height) / 2;
					}
					else
					{
						pos_x = Location.X + Width / 2 - _keyPasswordWindow.Width / 2;
						pos_y = Location.Y + Size.Height / 2 - _keyPasswordWindow.Height / 2;
					}

					// 判断窗口是否显示在工作区域
					Rectangle rectCurrent = new Rectangle(pos_x, pos_y, _keyPasswordWindow.Width, _keyPasswordWindow.Height); //窗体的位置信息

					// If the rectangle is not fully inside the working area of the monitor holding
					// the main form, the window is centred in that area instead. For example, a
					// working area of (0,0,1920,1040) gives (810,420) for a 300x200 window.
					if (!Screen.GetWorkingArea(this).Contains(rectCurrent))
					{
						//屏幕水平居中
                        pos_x = Screen.GetWorkingArea(this).X + (Screen.GetWorkingArea(this).Width - _keyPasswordWindow.Width) / 2;
						//窗体垂直居中
						pos_y = Screen.GetWorkingArea(this).Y + (Screen.GetWorkingArea(this).Height - _keyPasswordWindow.Height) / 2;
					}

					// 确定窗口所在的位置
					_keyPasswordWindow.Location = new Point(pos_x, pos_y);

					// Fonts are set for the current language before the window is shown.
					UpdateFontInLangEnvir(_keyPasswordWindow);
					_keyPasswordWindow.ShowForm(); 
					#endregion

					// Hides any "press Esc" tip still shown from a mouse click.
					_toolTip_Mouse.Hide();
				}
			}
			else
			{
				KeyEventHandler d = new KeyEventHandler(Hook_KeyUp);
				this.Invoke(d, new object[] { sender, e });
			}
		}

        private void Hook_KeyDown(object sender, KeyEventArgs e)
        {
            // Key-down events are used only while the password window is open; otherwise they are
            // ignored.
            if (!InvokeRequired)
            {
                // 解除密码锁定
                if (_keyPasswordWindow.Visible)
                {
                    _keyPasswordWindow.Hook_KeyDown(e);
                    return;
                }
            }
            else
            {
                KeyEventHandler d = new KeyEventHandler(Hook_KeyDown);
                this.Invoke(d, new object[] { sender, e });
            }
        }

        private void Hook_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same pattern as key-down: characters are forwarded only while the password window is
            // visible.
            if (!InvokeRequired)
            {
                // 解除密码锁定
                if (_keyPasswordWindow.Visible)
                {
                    _keyPasswordWindow.Hook_KeyPress(e);
                    return;
                }
            }
            else
            {
                KeyPressEventHandler d = new KeyPressEventHandler(Hook_KeyPress);
                this.Invoke(d, new object[] { sender, e });
            }
        }

        private void Hook_MouseDown(object sender, MouseEventArgs e)
        {
            // There is no thread check in this handler. Each click hides and reshows the tip 15
            // pixels to the right of e.X for 3000 ms, so repeated clicks restart the timer. While
            // the password window is open, the tip is only hidden.
            if (!_keyPasswordWindow.Visible)
            {
                string tipText = GetLangInfoText("EscUnLock", "键盘和鼠标都已经锁定,请按'ESC'键,进入密码解锁.");
                _toolTip_Mouse.Hide();
                _toolTip_Mouse.Font = this.Font;
                _toolTip_Mouse.Show(tipText, e.X + 15, e.Y, 3000);
            }
            else
            {
                _toolTip_Mouse.Hide();
            }
        }

        private void OnUnLockEvent(object sender, EventArgs e)
        {
            // Raised when unlocking succeeds; LeaveLock does the rest of the work.
            LeaveLock();
        }
		#endregion

		#region 处理(自己捕捉的)异常事件响应
		/// <summary>
		/// "PlayThread"线程中报异常,这里作异常处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <param name="sExceptionMsg"></param>
		public void NonUIException(object sender, Exception e, string sExceptionMsg)
		{
			// ①、关闭软件狗
			CloseSoftwareDog();

			// ②、将异常内容写入txt文件中
			SaveInfoToTxtFile(SysConfigData.EXCEPTION_FILE, System.DateTime.Now.ToString() + "---------------NonUI-----------------", true);
			// The dog is closed first, then the header and message are appended to the exception
			// file. Only after that does the method choose between restarting and showing the
			// dialog.
			SaveInfoToTxtFile(SysConfigData.EXCEPTION_FILE, sExceptionMsg, true);

			// ③、重启软件
			if (_bRestartWhenException)
			{
				// The restart path saves the UI file info, marks the UI to be loaded, saves the
				// configuration and then starts a new instance with a restart tag. The tag differs
				// in operation mode. The current process is then killed, so the dialog below is
				// never shown.
				SaveCurrentAllUIFileInfo();
				SysConfig.sysData.IsLoadUIInfo = true;    //设置加载U界面
				SysConfig.SaveInfo();
				if (_bInOperMode)
				{
					Process.Start(System.Windows.Forms.Application.ExecutablePath, RESTART_INOPER_TAG);
				}
				else
				{
					Process.Start(System.Windows.Forms.Application.ExecutablePath, RESTART_TAG);
				}
				Process.GetCurrentProcess().Kill();
				return;
			}

			// ④、非重启退出软件，弹出异常警告窗口
			Form_ErrorNotice errorNotice = new Form_ErrorNotice();

			errorNotice.SoftwareName = "GallaRex";
			errorNotice.SoftVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			errorNotice.RecipientEmailList.Clear();
			errorNotice.RecipientEmailList.Add("crash-report@mail.example");
			// bAlert is false on this non-UI path and true on the UI path below. The dialog here
			// is modal and its result is ignored.
			errorNotice.bAlert = false;

			errorNotice.ExceptionMsg = sExceptionMsg;
			errorNotice.LoadLanguageResource(_exceptFormLangHash);
			UpdateFontInLangEnvir(errorNotice);
			errorNotice.ShowDialog();
		}

		/// <summary>
		/// The dialog is prepared before logging, but the exception is written to the file before
		/// the dialog is shown.
		/// </summary>
		public void UIException(object sender, Exception e, string sExceptionMsg)
		{
			// ①、弹出异常警告窗口
			Form_ErrorNotice errorNotice = new Form_ErrorNotice();
			errorNotice.SoftwareName = "GallaRex";
			errorNotice.SoftVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			errorNotice.RecipientEmailList.Clear();
			errorNotice.RecipientEmailList.Add("crash-report@mail.example");
			errorNotice.bAlert = true;	// 警告

			errorNotice.ExceptionMsg = sExceptionMsg;
			errorNotice.LoadLanguageResource(_exceptFormLangHash);

			// ②、将异常内容写入txt文件中
			SaveInfoToTxtFile(SysConfigData.EXCEPTION_FILE, System.DateTime.Now.ToString() + "---------------UI-----------------", true);
			SaveInfoToTxtFile(SysConfigData.EXCEPTION_FILE, sExceptionMsg, true);
			
			UpdateFontInLangEnvir(errorNotice);

			// ③、重启或退出软件
			if ((errorNotice.ShowDialog() == DialogResult.Abort))
			{
				// 运营模式下异常的处理
				if (_bInOperMode)
				{
					// In operation mode the restart sets IsLoadUIInfo, like the non-UI path. It
					// leaves the software dog running.
					SysConfig.sysData.IsLoadUIInfo = true;    //设置加载U界面
					SysConfig.SaveInfo();
					Process.Start(System.Windows.Forms.Application.ExecutablePath, RESTART_INOPER_TAG);
					Process.GetCurrentProcess().Kill();
					return ;
				}

				// 软件狗有问题,退出软件 
				CloseSoftwareDog();
				Process.GetCurrentProcess().Kill();
			}
		}
		#endregion

		#region 软件狗-事件响应处理
		private void OnCurSoftware_DogNoExist(object sender)
		{
			// 启动软件狗
			if (File.Exists(SysConfigData.SOFTWAREDOG_PATH))
			{
				// If the dog executable is missing, nothing happens.
				Process.Start(SysConfigData.SOFTWAREDOG_PATH);
			}
		}

		/// <summary>
		/// 大屏控制器的握手事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="res"></param>
		private void OnDetectSender(object sender, Nova.Sender.DetectNovaSender.GetSenderResultType res)
		{
			// Returns at once; the handshake result is not used and ShowSenderResult is not called
			// from here.
			return;
		}

		// 显示大屏控制器是否连接的返回值
		private void ShowSenderResult(bool res)
		{
			// Off the UI thread, the call is queued with BeginInvoke and the method returns
			// without waiting.
			if (!InvokeRequired)
			{
				try
				{
					Point pos = new Point();
					// _noSenderNotifyFormList and _dspScreenInfList are indexed together, one
					// entry per screen. On success each live notice is hidden. On failure, null or
					// disposed notices are recreated and each is centred over its screen. For
					// example, a 400x150 notice on a screen at (1920,0) sized 1920x1080 goes to
					// (2680,465).
					for (int i = 0; i < _noSenderNotifyFormList.Count; i++)
					{
						Form_Notify noSenderNotifyForm = _noSenderNotifyFormList[i];
						if (res)
						{
							if(noSenderNotifyForm != null && !noSenderNotifyForm.IsDisposed) //先判断是否为空，如果为空，判断是否已经删除勾蒜了同样可以避免进入
							{
								noSenderNotifyForm.Hide();
							}
						}
						else
						{
							if (noSenderNotifyForm == null || noSenderNotifyForm.IsDisposed)
							{
								_noSenderNotifyFormList[i] = new Form_Notify();
								noSenderNotifyForm = _noSenderNotifyFormList[i];
							}
							noSenderNotifyForm.NotifyText = GetLangInfoText("sFindControllerFailed", "无法找到大屏控制器和授权锁!");
							pos.X = _dspScreenInfList[i].DisplayScreen.Location.X + (_dspScreenInfList[i].DisplayScreen.Width - noSenderNotifyForm.Width) / 2;
							pos.Y = _dspScreenInfList[i].DisplayScreen.Location.Y + (_dspScreenInfList[i].DisplayScreen.Height - noSenderNotifyForm.Height) / 2;
							noSenderNotifyForm.FormPos = pos;
							noSenderNotifyForm.Font = _formFont;
							noSenderNotifyForm.Show();
							noSenderNotifyForm.BringToFront();
						}
					}
				}
				catch (System.Exception exp)
				{
					// Any failure while showing or hiding notices is only traced.
					Trace.WriteLine(_errorTag + "-ShowSenderResult:" + exp.Message);
				}
			}
			else
			{
				SetHandShakeResult d = new SetHandShakeResult(ShowSenderResult);
				this.BeginInvoke(d, new object[] { res });

				return;
			}
		}
		#endregion
        
		#region TCP/IP事件响应
		/// <summary>
		/// 停止播放
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnTcpReceiver_StopPlayEvent(object sender, ScreenIndexEventArgs args)
		{
			// IsSuc carries StopPlay's result back to the TCP receiver. Emergency insertion is
			// then refused for this screen whatever that result was. Off the UI thread, a blocking
			// Invoke makes sure IsSuc is set before the caller reads it.
			if (!InvokeRequired)
			{
				// ①、停止
				int index = args.ScreenIndex;
				args.IsSuc = StopPlay(index);

				// ②、拒绝实时插播
				_emergencyInsertCtrlFrm.AllEmergencyControlUC.SetIsCanEmergencyPlay(index, false);

				return;
			}

			ScreenCommandEventHandler d = new ScreenCommandEventHandler(OnTcpReceiver_StopPlayEvent);
			this.Invoke(d, new object[] { sender, args });
		}

		/// <summary>
		/// 开始播放某个节目单
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnTcpReceiver_StartPlayProgarmEvent(object sender, PlayPlayProgramEventArgs args)
		{
			// With an out-of-range screen index nothing is done, and IsSuc keeps whatever value
			// the caller gave it.
			string playProgramPath = args.PlayProgramPath;
			if (!InvokeRequired)
			{
				// 切换界面,选中界面,播放节目
				if (args.ScreenIndex >= 0 && args.ScreenIndex < _dspScreenInfList.Count)
				{
					DisplayScreenInfo dsp = _dspScreenInfList[args.ScreenIndex]; 
					IPlayProgramEditor editor = dsp.PlayProgramEditUC;
					if (editor.IsPreviewing)
					{
						editor.StopPreview();
					}

					// 1、先停止播放
					OnTcpReceiver_StopPlayEvent(sender, new ScreenIndexEventArgs(args.ScreenIndex, true));

					// 2、切换方式, 将失败的包丢弃
					if (Path.GetExtension(playProgramPath).Equals(PLAYLIST_EXTENSION))
					{
						if (SysConfig.sysData.PlayProgramMode != PlayProgramType.PlayList)
						{
							ReStartSoftware(PlayProgramType.PlayList, args.PlayProgramPath);
                            // 则收到退出操作之后会退出，而不响应此次消息接下来的动作
						}
					}
					else if(Path.GetExtension(playProgramPath).Equals(PLAYFILE_EXTENSION))
					{
						if (SysConfig.sysData.PlayProgramMode != PlayProgramType.PlayProgram)
						{
                            ReStartSoftware(PlayProgramType.PlayProgram, args.PlayProgramPath);
						}
					}
					else if (Path.GetExtension(playProgramPath).Equals(SIGNPLAYFILE_EXTENSION))
					{
						if (SysConfig.sysData.PlayProgramMode != PlayProgramType.SignPlayProgram)
						{
							ReStartSoftware(PlayProgramType.SignPlayProgram, args.PlayProgramPath);
                           // 则收到退出操作之后会退出，而不响应此次消息接下来的动作
						}
					}

					// 3、载入播放
					editor = dsp.PlayProgramEditUC;
					// The editor is read again after the possible mode switch. The path and media
					// dir are remembered for the screen, and playing starts, only when loading
					// succeeds.
					if (editor.LoadPlayProgram(args.PlayProgramPath, true, args.MediaDir))
					{
						// 主窗口
						SetCurrentUIFileInfo();
						// The received path and media dir are stored per screen and saved.
						SysConfig.sysData.ScreenList[args.ScreenIndex].LastNetRecvPlayProgram = args.PlayProgramPath;
						SysConfig.sysData.ScreenList[args.ScreenIndex].RecvMediaDir = args.MediaDir;
						SysConfig.SaveInfo();

						ScreenIndexEventArgs startArgs = new ScreenIndexEventArgs(args.ScreenIndex, true);
						// Starting is delegated to the start handler, and its result becomes this
						// command's result. If loading fails, IsSuc is left as it was.
						OnTcpReceiver_StartPlayEvent(sender, startArgs);
						args.IsSuc = startArgs.IsSuc;
					}
                    
					return;
				}
			}
			else
			{
				PlayPlayProgramEventHander d = new PlayPlayProgramEventHander(OnTcpReceiver_StartPlayProgarmEvent);
				this.Invoke(d, new object[] { sender, args });
			}
		}

		/// <summary>
		/// 开始播放
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnTcpReceiver_StartPlayEvent(object sender, ScreenIndexEventArgs args)
		{
			// The state decides the action: paused means resume, stopped means start, and any
			// other state, such as already playing, counts as success with no change. For example,
			// a PlayList dispatcher in DispatchPause calls ResumePlay and sets IsSuc true.
			if (!InvokeRequired)
			{
				// 判断是否能播放,决定处理方式
				int index = args.ScreenIndex;
				bool bStart = false;
				bool bResume = false;
				if (index >= 0 && index < _dspScreenInfList.Count)
				{
					IPlayProgramEditor editor = _dspScreenInfList[index].PlayProgramEditUC;
					if (editor.IsPreviewing)
					{
						editor.StopPreview();
					}
					if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList ||
						SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
					{
						PlayProgramDispatcher pgmDispatcher = _dspScreenInfList[index].PlayProgramDispatcher;
						if (pgmDispatcher.DispatchType == DispatcherStatusType.DispatchPause)
						{
							bResume = true;
						}
						else if (pgmDispatcher.DispatchType == DispatcherStatusType.DispatchStop)
						{
							bStart = true;
						}
					}
					else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
					{
						// In SignPlayProgram mode the editor is cast with "as", so it must be a
						// UC_PlayList for its player to be read.
						UC_PlayList ucPlayList = editor as UC_PlayList;
						SignPlaylistPlayer player = ucPlayList.SignPlayListPlayer;
						if (player.StateOfPlayer == PlayerState.Paused)
						{
							bResume = true;
						}
						else if (player.StateOfPlayer == PlayerState.Stopped || player.StateOfPlayer == PlayerState.Ended)
						{
							bStart = true;
						}
					}

					// 继续播放
					if (bResume)
					{
						ResumePlay(index);
						args.IsSuc = true;
						return;
					}
					// 开始播放
					else if (bStart)
					{
						FormMain.StartPlayResult res = StartPlay(index);
						if (res == FormMain.StartPlayResult.OK)
						{
							// Emergency insertion is allowed again only after a start returns OK,
							// undoing the refusal set by the stop handler.
							_emergencyInsertCtrlFrm.AllEmergencyControlUC.SetIsCanEmergencyPlay(index, true);
							args.IsSuc = true;
							return;
						}
					}
					// 两者都不是
					else if (!bStart && !bResume)
					{
						args.IsSuc = true;
						return;
					}
				}

				// Reached for an out-of-range index or when StartPlay did not return OK.
				args.IsSuc = false;
				return;
			}

			ScreenCommandEventHandler d = new ScreenCommandEventHandler(OnTcpReceiver_StartPlayEvent);
			this.Invoke(d, new object[] { sender, args });
		}
		#endregion
	}
}
