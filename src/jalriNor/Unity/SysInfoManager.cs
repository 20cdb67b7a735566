/*
 * Rates the device from SystemInfo memory in MB and core count. The tiers overlap and leave gaps:
 * a 600 MB device is in none, a 2048 MB single-core device is mid rather than high, and a model
 * containing ME811 is very low even when it also counts as high.
 */
using UnityEngine;

namespace jalriNor.Unity
{
    /// <summary>
    /// 设备等级 按内存和核数划分
    /// </summary>
    public class SysInfoManager
    {
        public static bool IsSysLevelHigh
        {
            get { return SystemInfo.systemMemorySize >= 1536 && SystemInfo.processorCount >= 2; }
        }

        public static bool IsSysLevelMid
        {
            get { return !IsSysLevelHigh && SystemInfo.systemMemorySize >= 768; }
        }

        public static bool IsSysLevelVeryLow
        {
            get { return SystemInfo.systemMemorySize < 512 || IsMe811; }
        }

        public static bool IsMe811
        {
            get { return SystemInfo.deviceModel.ToUpper().Contains("ME811"); }
        }
    }
}
