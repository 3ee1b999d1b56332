using System.ServiceModel;

namespace ElvoNex.GlobaleDefinitionen.Edi.Interfaces
{
    /// <summary>
    /// Service der Schaufenster-Zuordnungen; der Code ruft keine Operation auf.
    /// </summary>
    [ServiceContract]
    public interface ISarzZuordnungsService
    {
    }
}
