using UnityEngine;

public class UIBackGround : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateBackGroundAlpha();
    }
    private void UpdateBackGroundAlpha() {
        float progress = LevelManager.Instance.OxygenProgress;
        Color color = spriteRenderer.color;
        // Progress is divided by 100 for alpha, so 50 gives 0.5. The RGB values are kept.
        spriteRenderer.color = new Color(color.r,color.g,color.b,progress / 100);
    }
}
