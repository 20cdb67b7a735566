/*
 * Checks two props driven by frame time: a switcher that swaps which of two object groups is
 * active every `time` seconds, and a spike that moves between heights on its own timers. Each is
 * built as a component set up through Scripted, and the host clock is advanced by Run or Step.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ItemTests : GameTest
    {
        [Fact]
        public void SwitcherSwapsItsGroupsOnItsTimer()
        {
            GameObject a = Add("switch/a"), b = Add("switch/b");
            Scripted<GameObjectSwitcher>("switch/switcher", s =>
            {
                s.group1 = new List<GameObject> { a };
                s.group2 = new List<GameObject> { b };
                s.time = 1;
                s.state = true;
            });
            Assert.True(a.activeSelf);
            Assert.False(b.activeSelf);
            // 0.9 s falls short of the 1 s timer, so nothing swaps yet; the next 0.2 s crosses it
            // at 1.1 s in all, and 1 s more crosses the second swap at 2 s.
            Host.Run(0.9f);
            Assert.True(a.activeSelf);
            Host.Run(0.2f);
            Assert.False(a.activeSelf);
            Assert.True(b.activeSelf);
            Host.Run(1f);
            Assert.True(a.activeSelf);
            Assert.False(b.activeSelf);
        }

        [Fact]
        public void FlexibleSpikeGoesDownMiddleAndUpOnItsTimers()
        {
            GameObject spike = Add("trap/spike");
            Scripted<SpikeScript>("trap/root", s =>
            {
                s.spike = spike;
                s.isFlexible = true;
                s.defaultState = SpikeScript.spikeState.up;
            });
            // A height is kept only when it differs by more than 0.01 from the last kept one, so
            // the four expected entries hold only if each move lands in one step.
            List<float> heights = new List<float> { spike.transform.position.y };
            for (int frame = 0; frame < 150; frame++)
            {
                Host.Step();
                float y = spike.transform.position.y;
                if (Mathf.Abs(y - heights[heights.Count - 1]) > 0.01f)
                    heights.Add(y);
                // By frame 55 the spike has not moved from its up state.
                if (frame == 55)
                    Assert.Single(heights);
            }
            Assert.Equal(new[] { 0f, -4f, -1.5f, 0f }, heights);
        }

        [Fact]
        public void SpikeThatStartsDownIsLoweredAtOnce()
        {
            GameObject spike = Add("trap/spike");
            Scripted<SpikeScript>("trap/root", s =>
            {
                s.spike = spike;
                s.defaultState = SpikeScript.spikeState.down;
            });
            Host.Run(5);
            Assert.Equal(-4f, spike.transform.position.y);
        }
    }
}
