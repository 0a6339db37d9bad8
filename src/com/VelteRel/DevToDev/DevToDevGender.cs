/*
 * Gender values, with Unknown as the default zero member.
 */
namespace com.VelteRel.DevToDev
{    
    public enum DevToDevGender
    {
        Unknown,
        Male,
        Female
    }
}
