// Stand-in for the game's Unity scenes, which are not written: each registered scene builds the objects
// and inspector settings the scene file would hold. Other names load as empty scenes.
using System;
using System.IO;
using StandIn.Server;
using UnityEngine;

namespace StandIn.Player
{
    public static class Scenes
    {
        public static void Register(StandInServers servers)
        {
            UnityHost.RegisterScene("Logo", () => new GameObject("GameLogo").AddComponent<GameLogo>());
            UnityHost.RegisterScene("Start", () => BuildStart(servers.HttpAddress));
            UnityHost.RegisterScene("TestSkillEffect", BuildTestSkillEffect);
        }

        /// <summary>Scene "Start": the NGUI root with its camera, and the Engine with its inspector settings.</summary>
        public static Engine BuildStart(string masterAddress)
        {
            var root = new GameObject("UI Root");
            root.AddComponent<UIRoot>();
            var camera = new GameObject("Camera");
            camera.transform.SetParent(root.transform, false);
            camera.AddComponent<Camera>();
            camera.AddComponent<UICamera>();
            var go = new GameObject("Engine");
            go.SetActive(false);
            Engine engine = go.AddComponent<Engine>();
            engine.masterAddress = masterAddress;
            engine.AddressType = NetAddressType.TestServer;
            engine.ClientVersion = 1;
            engine.uiRoot = root.transform;
            go.SetActive(true);
            return engine;
        }

        /// <summary>Scene "TestSkillEffect", the designer's skill-effect preview: the map root, the camera rig, the units
        /// Attack, Defense, Fetters1 and Fetters2 with their inspector values, and the script that loops the effect.
        /// 技能效果配置ID picks the SkillEffectCfg row each unit plays.</summary>
        public static void BuildTestSkillEffect()
        {
            new GameObject("BattleMap");
            var camera = new GameObject("Main Camera");
            camera.AddComponent<Camera>();
            camera.transform.SetParent(new GameObject("CameraParent").transform, false);
            var attack = Unit<TestSkillConfigMain>("Attack", "Swordsman", 3, 5, battle.EDirection.Right, "9001");
            attack.命中值 = 8000;
            attack.含羁绊1 = true;
            Unit<TestSkillConfigBase>("Defense", "Guardian", 6, 5, battle.EDirection.Left, null);
            Unit<battle.TestSkillConfig>("Fetters1", "Archer", 2, 6, battle.EDirection.Right, "9002");
            Unit<battle.TestSkillConfig>("Fetters2", "Mage", 2, 4, battle.EDirection.Right, "301");
            new GameObject("TestSkillEffectMain").AddComponent<battle.TestSkillEffectMain>();
        }

        static T Unit<T>(string name, string card, int x, int y, battle.EDirection d, string effectId) where T : TestSkillConfigBase
        {
            T unit = new GameObject(name).AddComponent<T>();
            unit.配置ID = card;
            unit.x = x;
            unit.y = y;
            unit.d = d;
            if (unit is battle.TestSkillConfig)
                (unit as battle.TestSkillConfig).技能效果配置ID = effectId;
            return unit;
        }

        /// <summary>The servers' data folder: made from the default data the first time.</summary>
        public static string DefaultDataDir(string dir)
        {
            if (!Directory.Exists(dir))
                Copy(Path.Combine(AppContext.BaseDirectory, "DefaultData"), dir);
            return dir;
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}
