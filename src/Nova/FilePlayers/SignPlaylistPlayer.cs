/*
 * Plays a sign scheme by turning it into a playlist for the wrapped page-playlist player, which
 * then does all the work. Playback state, pause, resume, stop and disposal are passed straight
 * through to that player. The player is handed in by the caller and is disposed together with this
 * object.
 */
using System;
using Nova.Players;
using Nova.Xml.Files;

namespace Nova.FilePlayers
{
    /// <summary>
    /// 标牌方案播放器：在节目单播放器上循环播放标牌方案(.splym)的各页
    /// </summary>
    public class SignPlaylistPlayer : IDisposable
    {
        /// <summary>
        /// Owned by this object from construction: Dispose disposes it as well.
        /// </summary>
        private readonly PlayerForPagePlaylistFile _pagePlayer;

        /// <summary>
        /// 在pagePlayer上播放标牌方案的播放器
        /// </summary>
        public SignPlaylistPlayer(PlayerForPagePlaylistFile pagePlayer)
        {
            this._pagePlayer = pagePlayer;
        }

        /// <summary>
        /// 播放器的状态(即其节目单播放器的状态)
        /// </summary>
        public PlayerState StateOfPlayer
        {
            get { return this._pagePlayer.StateOfPlayer; }
        }

        /// <summary>
        /// 从第一页开始循环播放标牌方案；方案为空或没有可播放的页面时返回false
        /// </summary>
        public bool Play(SignPlayProgramFile signProgram)
        {
            PlaylistData playlist = null;
            // A null scheme is not rejected here: a null playlist goes to the page player, so the
            // return value is whatever it reports for that.
            if (signProgram != null)
            {
                playlist = new PlaylistData();
                playlist.Name = signProgram.Name;
                // The page list is shared with the scheme rather than copied, so pages changed on
                // the scheme later are the same objects the player holds.
                playlist.PageList = signProgram.PageList;
            }
            return this._pagePlayer.Play(playlist);
        }

        public void Pause()
        {
            this._pagePlayer.Pause();
        }

        public void Resume()
        {
            this._pagePlayer.Resume();
        }

        public void Stop()
        {
            this._pagePlayer.Stop();
        }

        public void Dispose()
        {
            this._pagePlayer.Dispose();
        }
    }
}
