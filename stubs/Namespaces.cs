/*
 * Stand-in for Unity's TextMeshPro and UI packages: the project imports these namespaces but
 * calls nothing in them.
 */
namespace TMPro
{
}

namespace UnityEngine.UI
{
}
