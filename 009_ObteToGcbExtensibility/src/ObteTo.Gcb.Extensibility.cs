using System;

namespace ObteTo.Gcb.Extensibility
{
    /// <summary> 
    /// Interface pro implementace historického posluchače modelových událostí 
    /// </summary>
    public interface ISubscriberExt : ObteTo.Gdm.API.ISubscriber
    {
        /// <summary>
        /// Přidá posluchače do seznam posluchačů.
        /// </summary>
        /// <param name="subscriber">Přidávaný posluchač.</param>
        bool Subscribe(ObteTo.Gdm.API.ISubscriber subscriber);
        /// <summary>
        /// Odstraní posluchače ze seznam posluchačů.
        /// </summary>
        /// <param name="subscriber">Odstraňovaný posluchač.</param>
        /// <returns>true - Zdařilo se odstranit. false - Nenalezen odstraňovaný posluchač v seznamu.</returns>
        bool Unsubscribe(ObteTo.Gdm.API.ISubscriber subscriber);
        /// <summary>
        /// Vlastnost vrací pravdu pokud existují nějací posluchače.
        /// </summary>
        bool HasSubscribers { get; }

        /// <summary>
        /// Metoda slouží k odeslání IDE info zprávy.
        /// </summary>
        /// <param name="sender">Odesílatel.</param>
        /// <param name="e">Parametr.</param>
        ObteTo.Gdm.Extensibility.IdeMsgEventArgs SendIdeMessage(object sender, ObteTo.Gdm.Extensibility.IdeMsgEventArgs e);
    }

    /// <summary>
    /// Zakládní pohledy GCB-IDE
    /// </summary>
    [Flags]
    public enum IdeViewMode
    {
        /// <summary>
        /// Vlastní.
        /// </summary>
        Custom = -1,
        /// <summary>
        /// Žádný.
        /// </summary>
        None = 0x00,
        /// <summary>
        /// Všechny složky (všechny složky).
        /// </summary>
        Folders = 0x01,
        /// <summary>
        /// Definice křivek (Definice křivek[1], Neslučitelnosti mezi definicemi křivek[3]).
        /// </summary>
        CurveDefinitions = 0x02,
        /// <summary>
        /// Definice měnících se pravidel a Definice pravidel (Definice měnících se pravidel[4],Definice pravidel[5]).
        /// </summary>
        CurveRules = 0x04,
        /// <summary>
        /// Definice produktu, Struktura produktu, Ekonomiky produktu a Definice směrnic produktu (Definice produktu[7], Struktura produktu[8], Ekonomiky produktu[9], Definice směrnic produktu[10]).
        /// </summary>
        CurveProducts = 0x08,
        /// <summary>
        /// Definice skupiny křivky (Definice skupiny křivky[27]).
        /// </summary>
        CurveGroups = 0x10,
        /// <summary>
        /// Definice struktury křivky (Definice struktury křivky[11]).
        /// </summary>
        ShapeDefinitions = 0x20,
        /// <summary>
        /// All script types (Curve definition script[16], OtherFlows definition script[17], Crossproduct definition script[18], PostRules script[19], InversionCPRule script[20], Shaping CurveShaper script[21], Cashflow structure ProductCurveScript[22], Cashflow economics ProductEconomicsScript[23])
        /// </summary>
        CurveScripts = 0x40,
        /// <summary>
        /// Složky skriptů (Složka definičních skriptů křivek[14], Složka definičních skriptů jiných toků[15], Složka skriptů pro tvarování[24], Složka skriptů pro výstupní pravidla[25], Složka skriptů pro rozklad křížového součinu[26], Složka skriptu pro ekonomiky produktu[30], Složka skriptu struktury produktu[31]).
        /// </summary>
        CurveFolders = 0x80

    }



}
