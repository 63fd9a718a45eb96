// Namespaces that `using` lines name but that hold no types in this code.
namespace TorleMex
{
}

namespace Weltavex.Utils
{
}

namespace com.lorlenix.sg.GameCore.data
{
}

namespace Assets.Scripts.MapView
{
}

namespace Logic
{
}

namespace ProtoDef
{
}

namespace Data
{
}

namespace sxmj.proto
{
}

namespace Utils
{
}

namespace UIProtocol
{
}

namespace SignMsg
{
}
