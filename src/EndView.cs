using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Shows the score of the run that ended.
/// </summary>
public class EndView : BaseView
{
    public Text score_t;

    public override void OnOpen(Hashtable data) {
        score_t.text = data["Score"].ToString();
    }
}
