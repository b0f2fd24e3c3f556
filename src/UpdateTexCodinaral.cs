/*
 * Keeps a background texture as tall as its parent widget, setting the visible UV height to parent
 * height over texture height and the width to 1024 times sprite width over 640.
 */
using UnityEngine;

public class UpdateTexCodinaral : MonoBehaviour
{
    UITexture m_tex;
    UIWidget m_parent;
    public UISprite m_scalSprite;
    float m_scal;
    float m_height = 100f;
    float m_sty = 0.9f;

    void Awake()
    {
        m_tex = GetComponent<UITexture>();
        m_parent = transform.parent.GetComponent<UIWidget>();
    }

    void Start()
    {
        m_height = m_tex.mainTexture.height;
        m_sty = 1136f / m_height;
        m_tex.width = (int)(1024f * (m_scalSprite.width / 640f));
    }
    void Update()
    {
        if (m_tex.height != m_parent.height)
        {
            m_tex.height = m_parent.height;
            m_scal = m_parent.height;
            Rect uvr = m_tex.uvRect;
            uvr.height = m_tex.height / m_height;
            // Example: texture 2272 tall, parent 1136, gives height 0.5, m_sty 0.5, y 0.
            uvr.y = -(uvr.height - m_sty);
            m_tex.width = (int)(1024f * (m_scalSprite.width / 640f));
            m_tex.uvRect = uvr;
        }
    }
}
