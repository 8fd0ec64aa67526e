// Stand-in for NGUI's label: it holds the text that it shows.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}
