// Stand-in for NGUI: plain widgets that keep the values the game sets; nothing is drawn. The host
// (the example) sets UIButton.current and calls OnClick, and runs a slider's onChange, as NGUI does.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UISprite : UIWidget
{
    public string spriteName;
    public Vector2 localSize;
    public UIAtlas atlas;
}

public class UISpriteData
{
    public string name;
    public int width;
    public int height;
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    public UISpriteData GetSprite(string name)
    {
        return spriteList.Find(s => s.name == name);
    }
}

public class UISlider : MonoBehaviour
{
    public float value;
    public List<EventDelegate> onChange = new List<EventDelegate>();
}

public class UIButton : MonoBehaviour
{
    public static UIButton current;
}

public class EventDelegate
{
    public MonoBehaviour target;
    public string methodName;

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate del in list)
            Engine.Send(del.target, del.methodName);
    }
}
