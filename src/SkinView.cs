using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Displays role slots under character_scroll, each found by its index as a child name, showing
/// star and best thresholds and an unlock button for locked roles. OnOpen must run before the
/// refresh methods, because it fills the threshold arrays they read. Lock colouring compares
/// thresholds with the "star" and "best" values saved in PlayerPrefs.
/// </summary>
public class SkinView : BaseView
{
    public Text wave_t;
    private int[] star_list;
    private int[] best_list;
    public RectTransform character_scroll;
    public Text star_t;
    [Inject] public InfoProxy infoProxy { get; set; }

    public override void OnInit()
    {
        base.OnInit();
    }

    public override void OnOpen(System.Collections.Hashtable data)
    {
        // Expects the keys StarLine, BestLine, Star and Roles in the opening data table.
        star_list = (int[])data["StarLine"];
        best_list = (int[])data["BestLine"];
        RefreshStar((int)data["Star"]);
        RefreshRoleList();
        RefreshRoleLock((int[])data["Roles"]);
        character_scroll.anchoredPosition = new Vector2(1400, -240);
        int best = PlayerPrefs.GetInt("best", 0);
        wave_t.text = best.ToString();
    }

    public void RefreshRoleList()
    {
        // Loops over a fixed six slots, matching the six entries in each threshold array.
        for (int i = 0; i < 6; i++)
        {
            character_scroll.Find(i + "/tip/star_t").GetComponent<Text>().text = star_list[i].ToString();
            character_scroll.Find(i + "/tip/best_t").GetComponent<Text>().text = best_list[i].ToString();
        }
    }

    public void RefreshRoleLock(int[] roles)
    {
        foreach (var item in roles)
        {
            Debug.Log("role "+item);
        }
        for (int i = 0; i < 6; i++)
        {
            if (!CheckRole(roles,i))
            {
                GameObject obj = character_scroll.Find(i + "/tip/unlock_btn#" + i).gameObject;
                Text best_t = character_scroll.Find(i + "/tip/best_t").gameObject.GetComponent<Text>();
                Text star_t = character_scroll.Find(i + "/tip/star_t").gameObject.GetComponent<Text>();
                // A locked role short of a threshold gets this tint on its button and on that
                // label; with star 120 against threshold 150 only the star label is tinted, unless
                // best also falls short.
                Color col = new Color(0.94f, 0.5f, 0.5f, 1);
                if (star_list[i] > PlayerPrefs.GetInt("star",0))
                {
                    obj.GetComponent<Image>().color = col;
                    star_t.color = col;
                }
                if (best_list[i] > PlayerPrefs.GetInt("best", 0))
                {
                    obj.GetComponent<Image>().color = col;
                    best_t.color = col;
                }
                // Meeting both thresholds resets all three to white, undoing a tint from an
                // earlier refresh.
                if (star_list[i] <= PlayerPrefs.GetInt("star", 0) && best_list[i] <= PlayerPrefs.GetInt("best", 0))
                {
                    obj.GetComponent<Image>().color = Color.white;
                    star_t.color = Color.white;
                    best_t.color = Color.white;
                }
            }

            // The unlock button is shown only while the index is missing from roles.
            character_scroll.Find(i + "/tip/unlock_btn#" + i).gameObject.SetActive(!CheckRole(roles, i));
        }
    }

    /// <summary>
    /// Linear search over the unlocked indices, returning true on the first match.
    /// </summary>
    private bool CheckRole(int[] roles,int idx)
    {
        for (int i = 0; i < roles.Length; i++)
        {
            if (idx == roles[i])
                return true;
        }
        return false;
    }

    /// <summary>
    /// Only updates the label; the stored star count is changed elsewhere.
    /// </summary>
    public void RefreshStar(int num)
    {
        star_t.text = num.ToString();
    }
}
