using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Keeps the per-role unlock thresholds and stores unlocked and selected roles in PlayerPrefs.
/// Unlocked roles live under the "role" key as '#'-joined indices, starting from "0", so role 0
/// counts as unlocked before anything is saved.
/// </summary>
public class SkinProxy  {

    /// <summary>
    /// Index i is the role index; each array holds six thresholds, one per slot in the skin view.
    /// </summary>
    private int[] star_list = new int[] { 0,100,150,200,500,600 };
    private int[] best_list = new int[] { 0, 50, 100, 150, 150, 200 };

    public int[] GetStarLine()
    {
        return star_list;
    }

    public int[] GetBestLine()
    {
        return best_list;
    }

    public void UnlockRole(int idx)
    {
        string str = PlayerPrefs.GetString("role", "0");
        // Appends without checking for duplicates; "0" becomes "0#2" after unlocking role 2.
        str += "#" + idx;
        PlayerPrefs.SetString("role", str);
    }

    public int[] GetAllRole()
    {
        string str = PlayerPrefs.GetString("role", "0");
        string[] pieces = str.Split('#');
        int[] roles = new int[pieces.Length];
        for (int i = 0; i < roles.Length; i++)
        {
            roles[i] = int.Parse(pieces[i]);
        }
        return roles;
    }

    public bool CheckRole(int[] roles, int idx)
    {
        for (int i = 0; i < roles.Length; i++)
        {
            if (idx == roles[i])
                return true;
        }
        return false;
    }

    public void UseRole(int idx)
    {
        // Only an unlocked index becomes current; any other index leaves CurRole unchanged.
        if (CheckRole(GetAllRole(), idx))
        {
            PlayerPrefs.SetInt("CurRole", idx);
        }
    }

    public int GetUseRole()
    {
        return PlayerPrefs.GetInt("CurRole",0);
    }
}
