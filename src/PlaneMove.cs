/*
 * Scrolls the LineRenderer material's "arrow1" texture offset right by 0.001 each frame, sliding
 * the texture along the line.
 */
using UnityEngine;

public class PlaneMove : MonoBehaviour
{
    private Material m_mainMat;
    private Vector2 m_start;

    void Awake()
    {
        m_mainMat = GetComponent<LineRenderer>().material;
    }

    void Start()
    {
        m_start = m_mainMat.GetTextureOffset("arrow1");
    }


    void Update()
    {
        m_start += Vector2.right * 0.001f;
        m_mainMat.SetTextureOffset("arrow1", m_start);

    }
}
