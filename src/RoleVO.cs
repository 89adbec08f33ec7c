/// <summary>
/// Plain record of one role's star value, best value and unlock flag, all publicly settable.
/// </summary>
public class RoleVO  {

    public RoleVO(int star, int best, bool unlock)
    {
        this.star = star;
        this.best = best;
        this.unlock = unlock;
    }

    public int star { get; set; }
    public int best { get; set; }
    public bool unlock { get; set; }
}
