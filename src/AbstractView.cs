using UnityEngine;

/// <summary>
/// Base of the views, the components that hold a screen's widgets.
/// </summary>
public class AbstractView : MonoBehaviour
{
}
