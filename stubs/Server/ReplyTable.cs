// Stand-in for the game server's logic: a table of canned frames read from the replies file, which says
// for each request (module, cmd) which frames the stand-in TCP server sends back, in order.
//
// Replies file (JSON, UTF-8):
// {
//   "replies": [
//     { "module": 1, "cmd": 1,                       // the request this entry answers
//       "send": [                                    // the frames sent for it, in this order
//         { "module": 1, "cmd": 1, "body": { "result": 0 } },   // body: any JSON value, written out as the frame's JSON text
//         { "module": 2, "cmd": 10001, "body": [ 1, 2 ] }       // (replies and pushes alike; no body = empty JSON text)
//       ] }
//   ]
// }
// Several entries for the same (module, cmd) add up, in file order. A request with no entry gets nothing.
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace StandIn.Server
{
    internal class ReplyTable
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        private static readonly List<(int module, int cmd, string json)> None = new List<(int, int, string)>();

        private readonly Dictionary<(int, int), List<(int module, int cmd, string json)>> table =
            new Dictionary<(int, int), List<(int module, int cmd, string json)>>();

        /// <summary>file may be null: no replies at all.</summary>
        public ReplyTable(string file)
        {
            if (file == null)
            {
                return;
            }
            JsonNode root = JsonNode.Parse(File.ReadAllText(file));
            foreach (JsonNode entry in root["replies"].AsArray())
            {
                (int, int) key = ((int)entry["module"], (int)entry["cmd"]);
                if (!table.TryGetValue(key, out List<(int module, int cmd, string json)> frames))
                {
                    frames = new List<(int module, int cmd, string json)>();
                    table[key] = frames;
                }
                JsonArray send = entry["send"] as JsonArray;
                if (send == null)
                {
                    continue;
                }
                foreach (JsonNode frame in send)
                {
                    JsonNode body = frame["body"];
                    frames.Add(((int)frame["module"], (int)frame["cmd"], body == null ? "" : body.ToJsonString(Options)));
                }
            }
        }

        /// <summary>The frames to send for this request, in order (empty when it has no entry).</summary>
        public List<(int module, int cmd, string json)> For(int module, int cmd)
        {
            return table.TryGetValue((module, cmd), out List<(int module, int cmd, string json)> frames) ? frames : None;
        }
    }
}
