/*
 * Tests, sets and clears bits in a flag value by boxing it and unboxing it as int, so T must be
 * int or an int-backed enum; any other struct type throws InvalidCastException.
 */
namespace BRIDATO.Util
{
  public static class BRIDATOBitMask
  {
    public static bool IsSet<T>(T flags, T flag) where T : struct
    {
         int flagsValue = (int) (object) flags;
         int flagValue = (int)(object)flag;

        // True as soon as any bit of flag is present, so a multi-bit flag counts as set even when
        // only part of it is.
        return (flagsValue & flagValue) != 0;
    }

    public static void Set<T>(ref T flags, T flag) where T : struct
    {
        int flagsValue = (int)(object)flags;
        int flagValue = (int)(object)flag;

        flags = (T)(object) (flagsValue | flagValue) ;
    }

    public static void Unset<T>(ref T flags, T flag) where T : struct
    {
        int flagsValue = (int)(object)flags;
        int flagValue = (int)(object)flag;

        flags = (T)(object) (flagsValue & (~flagValue));
    }
  }
}
