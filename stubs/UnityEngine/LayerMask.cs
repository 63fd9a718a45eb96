// Stand-in for Unity's LayerMask: a fixed table of layer names.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        /// <summary>
        /// Layer names come from this fixed table, not from the project's layer settings as in
        /// Unity.
        /// </summary>
        private static readonly string[] s_Names = new string[32];

        static LayerMask()
        {
            s_Names[0] = "Default";
            s_Names[1] = "TransparentFX";
            s_Names[2] = "Ignore Raycast";
            s_Names[4] = "Water";
            s_Names[5] = "UI";
            s_Names[8] = "UII";
            s_Names[9] = "Model";
            s_Names[10] = "Battle";
        }

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(s_Names, layerName);
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                int l = NameToLayer(n);
                if (l >= 0)
                {
                    mask |= 1 << l;
                }
            }
            return mask;
        }
    }
}
