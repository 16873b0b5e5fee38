// Unity namespaces that the scripts only name in using lines; a namespace needs one type to exist
// in an assembly, so each holds an empty internal marker.
namespace UnityEngine.SceneManagement { internal static class Marker { } }
namespace UnityEngine.Timeline { internal static class Marker { } }
namespace UnityEngine.Playables { internal static class Marker { } }
