// Stand-in for namespaces the game's scripts import and don't use (EasyUI's picker wheel,
// CodeStage's anti-cheat types, UnityEngine.U2D, UnityEngine.SocialPlatforms.Impl,
// Spine.Unity.Examples): empty but for a marker, since a namespace with no type doesn't exist.
namespace EasyUI.PickerWheelUI { static class Marker { } }
namespace CodeStage.AntiCheat.ObscuredTypes { static class Marker { } }
namespace UnityEngine.U2D { static class Marker { } }
namespace UnityEngine.SocialPlatforms.Impl { static class Marker { } }
namespace Spine.Unity.Examples { static class Marker { } }
