/// <summary>
/// Holds a star count and a stamina count.
/// </summary>
public class InfoVO  {

    public InfoVO(int star, int tili)
    {
        this.star = star;
        this.tili = tili;
    }

    public int star { get; set; }
    public int tili { get; set; }
}
