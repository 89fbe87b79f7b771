/// <summary>
/// Holds one side marker, Undefined, We or Enemy, set through the static Create factory.
/// </summary>
public class DCamp
{
    public CampEnum campEnum = CampEnum.Undefined;

    public enum CampEnum
    {
        Undefined,
        We,//我方
        Enemy//敌方
    }

    public static DCamp Create(CampEnum _enum)
    {
        return new DCamp { campEnum = _enum };
    }
}
