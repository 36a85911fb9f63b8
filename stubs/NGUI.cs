// Stand-in for the NGUI plug-in: the label and progress bar widgets that the scripts read and set.
public class UILabel : UnityEngine.MonoBehaviour {
    public string text = "";
}

public class UIProgressBar : UnityEngine.MonoBehaviour {
    public float value;
}
