/*
 * Holds one shared constant size limit, MaxTraviesas, set to ten.
 */
namespace AparatosVia
{
  static class Tamanos
  {
    public const int MaxTraviesas = 10;
  }
}
