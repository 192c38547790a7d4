using System;

namespace GallaRex
{
    /// <summary>
    /// 版本号的各个部分, 格式为 主版本.次版本.年月.日编译次数 (例如 3.1.1503.0702)
    /// </summary>
    public class VersionInfo
    {
        public int Major;
        public int SecondMajor;
        public int Year;
        public int Month;
        public int Day;
        /// <summary>
        /// 当天的编译次数
        /// </summary>
        public int CompileCnt;
    }
}
