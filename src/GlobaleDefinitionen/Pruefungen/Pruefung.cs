namespace GlobaleDefinitionen
{
    /// <summary>
    /// Prüft ein Datenobjekt vor dem Speichern. Die Prüfungen der Datenobjekte kennen bisher keine
    /// Regel und melden daher keinen Fehler.
    /// </summary>
    public abstract class Pruefung<T> where T : IAbbildung
    {
        public virtual FehlerObjekt Pruefe(T element)
        {
            return new FehlerObjekt();
        }
    }
}
