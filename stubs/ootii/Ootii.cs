// Stand-in for the ootii assets (Motion Controller, Camera Controller): the namespaces the scripts import and the
// camera controller component NetworkCamera_Handler switches off and on.

namespace ootii.Messages
{
    // Marker so the namespace exists; no script uses a member of it.
    internal class NamespaceMarker
    {
    }
}

namespace ootii.Actors
{
    // Marker so the namespace exists; no script uses a member of it.
    internal class NamespaceMarker
    {
    }
}

namespace ootii.Input
{
    // Marker so the namespace exists; no script uses a member of it.
    internal class NamespaceMarker
    {
    }
}

namespace ootii.Data
{
    // Marker so the namespace exists; no script uses a member of it.
    internal class NamespaceMarker
    {
    }
}

namespace com.ootii.Cameras
{
    /// <summary>
    /// The asset's camera rig controller; here only a component whose enabled flag can be toggled.
    /// </summary>
    public class CameraController : UnityEngine.MonoBehaviour
    {
    }
}
