/*
 * Holds one static method; the private constructor blocks instantiation from outside.
 */
namespace GalleLio
{
public class Blad
{
    private Blad()
    {
    }

    public static void Obsluz()
    {
    }
}
}
