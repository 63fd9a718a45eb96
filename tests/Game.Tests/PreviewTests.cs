using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The preview loads all configs itself (ConfigMgr.Init: once per process), so it runs as a user runs it,
    // in its own Player process (`--scene TestSkillEffect`); the tests read its log. Attack (card_1001) plays row 9001
    // on Defense (card_1004).
    public class PreviewTests
    {
        const double Frame = 1.0 / 30;
        static readonly Lazy<string[]> Log = new Lazy<string[]>(() =>
        {
            string home = Path.Combine(Path.GetTempPath(), "preview-" + Guid.NewGuid().ToString("N"));
            var psi = new ProcessStartInfo("dotnet", "Player.dll --scene TestSkillEffect --home \"" + home + "\"")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.Write("wait 9\nquit\n");
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output.Split('\n');
            }
        });

        static SkillEffectCfg Row
        {
            get { GameRun.Boot(); return SkillEffectCfgHelper.instance.GetCfg("9001"); }
        }

        /// <summary>Game times of the log lines "T what".</summary>
        static double[] At(string what)
        {
            return Log.Value.Where(l => Regex.IsMatch(l, @"^[0-9.]+ " + Regex.Escape(what) + @"\s*$"))
                .Select(l => double.Parse(l.Split(' ')[0], CultureInfo.InvariantCulture)).ToArray();
        }

        static void Near(double expected, double[] times)
        {
            Assert.Contains(times, t => Math.Abs(t - expected) < 2 * Frame + 0.006);
        }

        [Fact]
        public void Preview_LoopsTheEffectOfItsSkillEffectCfgRow()
        {
            SkillEffectCfg row = Row;
            Assert.DoesNotContain(Log.Value, l => l.StartsWith("EXCEPTION") || l.StartsWith("ERROR"));
            double[] starts = At("[动作] card_1001(Clone) " + row.startSelfAnim);
            Assert.True(starts.Length >= 2, string.Join("\n", Log.Value));
            foreach (double t in starts.Take(starts.Length - 1))
            {
                // start: weapons, own anim and fx, the target's anim and fx
                Near(t, At("[武器] card_1001(Clone) " + row.weapon1 + " " + row.skeleton1));
                Near(t, At("[武器] card_1001(Clone) " + row.weapon2 + " " + row.skeleton2));
                Near(t, At("[特效] card_1001(Clone) " + row.startSelfFx));
                Near(t, At("[动作] card_1004(Clone) " + row.startTargetAnim));
                Near(t, At("[特效] card_1004(Clone) " + row.startTargetFx));
                // hit: the explosion on the target's cell
                Near(t + row.hitTriggerTime, At("[特效] (6.0, 5.0) " + row.flyExplosionFx));
                // end: both weapons taken off
                double end = t + row.hitTriggerTime + row.hitInterval;
                Near(end, At("[武器] 去掉 " + row.weapon1 + " True"));
                Near(end, At("[武器] 去掉 " + row.weapon2 + " True"));
            }
            // Fetters1 (card_1002) plays its own row 9002 in the same loop: a flying arrow
            Assert.Equal(starts.Length, At("[动作] card_1002(Clone) shoot").Length);
        }

        [Fact]
        public void Preview_RollsEvadeOncePerLoop_AndLoopsWhenThePlayEnds()
        {
            SkillEffectCfg row = Row;
            double[] starts = At("[动作] card_1001(Clone) " + row.startSelfAnim);
            double[] evas = At("[动作] card_1004(Clone) eva"), hits = At("[动作] card_1004(Clone) hit");
            double[] hitFx = At("[特效] card_1004(Clone) " + row.hitFx);
            double play = row.preSkillInterval + row.hitTriggerTime + row.hitInterval + row.postSkillInterval;
            for (int i = 0; i + 1 < starts.Length; i++)
            {
                double t = starts[i], next = starts[i + 1];
                // the next loop starts when this one ends (each of the 4 timers may wait a frame)
                Assert.InRange(next - t, play - 0.006, play + 4 * Frame);
                bool evaded = evas.Any(e => e > t && e < next);
                // an evade shows the evade anim and no hit; a hit shows the hit anim and fx at hit time
                Assert.NotEqual(evaded, hits.Any(h => h > t && h < next));
                if (evaded)
                    Near(t + row.evaTriggerTime, evas);
                else
                    Near(t + row.hitTriggerTime, hitFx);
            }
        }

        [Fact]
        public void MapEditorInfo_HasA10x10MapTheTerrainLabelsAndChecks1BasedCells()
        {
            var go = new GameObject("MapEditor");
            HGameMapEditorInfo info = go.AddComponent<HGameMapEditorInfo>();
            Assert.NotNull(info.editInfo);
            Assert.Equal(new[] { 10, 10, 1 }, new[] { info.width, info.height, info.attribute });
            Assert.Equal(0.5f, info.altitude);
            // one label per EMapAttribute, each starting with its value
            Assert.Equal(Enum.GetValues(typeof(EMapAttribute)).Length, info.MapAttribute.Count);
            for (int i = 0; i < info.MapAttribute.Count; i++)
                Assert.StartsWith(i + ".", info.MapAttribute[i]);
            Assert.True(info.IsValidCoord(1, 1) && info.IsValidCoord(10, 10));
            Assert.False(info.IsValidCoord(0, 5) || info.IsValidCoord(11, 5) || info.IsValidCoord(5, 0) || info.IsValidCoord(5, 11));
            info.width = 8;
            Assert.False(info.IsValidCoord(9, 5));
            UnityEngine.Object.Destroy(go);
        }
    }
}
