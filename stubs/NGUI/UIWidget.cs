// Stand-in of NGUI's UIWidget: the project only names the type.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
}
