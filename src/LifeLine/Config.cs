/*
 * Holds shared timing values: a player-change wait and the gap between opening popups.
 */
using UnityEngine;
namespace LifeLine
{
    public class Config
    {
        public static float PlayerChangeDelay = 10.0f;       // 玩家变换 等待时间
        public static float StartPoprMsg=2.0f ;//开始弹窗 间隔2 秒

    }
}
