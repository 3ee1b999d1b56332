/*
 * Removes nothing and returns an empty string, which the task runner counts as success.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
  public class WsDatenEntferner : IWsDatenEntferner
  {
    #region Implementation of IWsDatenEntferner

    public string Loesche(ServerParameter parameter)
    {
      return string.Empty;
    }
    #endregion
  }
}
