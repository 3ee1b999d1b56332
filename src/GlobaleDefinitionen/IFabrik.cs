namespace GlobaleDefinitionen
{
    /// <summary>
    /// Erzeugt Objekte nach ihrem Typ, wahlweise mit einem Parameter, der die Ausprägung bestimmt.
    /// </summary>
    public interface IFabrik
    {
        T Erzeuge<T>() where T : class;

        T Erzeuge<T>(object parameter) where T : class;
    }
}
