using GallaTor.Extensions;
using System.Globalization;
using System.Text;

namespace GallaTor.Domain.Models;

/// <summary>
/// La classe <see cref="SimpleAdresse"/> représente les informations complètes liées à une adresse physique.
/// </summary>
/// <remarks>
/// Il s'agit d'une représentation utilisée pour les informations de clients.
/// </remarks>
public sealed class SimpleAdresse : ISimpleAdresse
{
    /// <summary>
    /// Initialisation d'une nouvelle instance de la classe <see cref="SimpleAdresse"/>.
    /// </summary>
    public SimpleAdresse()
    {
        // Every field starts as an empty string instead of null, so the formatting and comparison
        // code can work on any new instance.
        Civilite = string.Empty;
        Nom = string.Empty;
        Adresse1 = string.Empty;
        Adresse2 = string.Empty;
        CodePostal = string.Empty;
        Commune = string.Empty;
        Telephone1 = string.Empty;
        Telephone2 = string.Empty;
        Fax = string.Empty;
        Mail = string.Empty;
        NomContact = string.Empty;
    }

    /// <summary>
    /// Initialise une nouvelle instance de la <see cref="SimpleAdresse"/>.
    /// </summary>
    /// <param name="adr">L'adresse à stocker.</param>
    public SimpleAdresse(ISimpleAdresse adr)
    {
        // Copies every field by reference, with no trimming, so the values match the source
        // exactly.
        ArgumentNullException.ThrowIfNull(adr);

        Civilite = adr.Civilite;
        Nom = adr.Nom;
        Adresse1 = adr.Adresse1;
        Adresse2 = adr.Adresse2;
        CodePostal = adr.CodePostal;
        Commune = adr.Commune;
        Telephone1 = adr.Telephone1;
        Telephone2 = adr.Telephone2;
        Fax = adr.Fax;
        Mail = adr.Mail;
        NomContact = adr.NomContact;
    }

    /// <summary>
    /// Initialise une nouvelle instance de la <see cref="SimpleAdresse"/>.
    /// </summary>
    /// <param name="civil">L'adresse du choix de la civilite du contact à faire.</param>
    /// <param name="nom">Le nom du contact sans civilité.</param>
    /// <param name="adresse">La première ligne de l'adresse du contact.</param>
    /// <param name="adresse2">La deuxième ligne de l'adresse du contact.</param>
    /// <param name="cPostal">Le code postal de l'adresse du contact.</param>
    /// <param name="commune">La commune de l'adresse du contact.</param>
    /// <param name="tel1">Le premier numéro de telephone.</param>
    /// <param name="tel2">Le second numéro de téléphone.</param>
    /// <param name="fax">Le numéro de fax.</param>
    /// <param name="mail">Adresse e-mail associée au contact.</param>
    public SimpleAdresse(string civil, string nom, string adresse, string adresse2, string cPostal, string commune, string tel1, string tel2, string fax, string mail, string nomContact)
    {
        Civilite = civil;
        Nom = nom;
        Adresse1 = adresse;
        Adresse2 = adresse2;
        CodePostal = cPostal;
        Commune = commune;
        Telephone1 = tel1;
        Telephone2 = tel2;
        Fax = fax;
        Mail = mail;
        NomContact = nomContact;
    }


    /// <summary>
    /// Obtient ou définit l'adresse 1.
    /// </summary>
    public string Adresse1 { get; set; }

    /// <summary>
    /// Obtient ou définit l'adresse 2.
    /// </summary>
    public string? Adresse2 { get; set; }

    /// <summary>
    /// Obtient une version formattée de l'adresse complète.
    /// </summary>
    public string AdresseCompleteFormatted
    {
        get
        {
            var res = new StringBuilder();

            // The full name and Adresse1 are always written, each followed by a line break, even
            // when empty. Only Adresse2 is skipped when it is blank.
            res.Append(NomComplet);
            res.AppendLine();

            res.Append(Adresse1);
            res.AppendLine();

            if (!string.IsNullOrWhiteSpace(Adresse2))
            {
                res.Append(Adresse2.Trim());
                res.AppendLine();
            }

            // The last line has no trailing line break. Callers that add more lines start them
            // with AppendLine.
            res.Append(CodePostalCommuneComplet);

            return res.ToString();
        }
    }

    /// <summary>
    /// Obtient une adresse complète avec les téléphones.
    /// </summary>
    public string AdresseCompleteTelFaxFormatted
    {
        get
        {
            var tels = new List<string>();
            if (!string.IsNullOrEmpty(Telephone1))
            {
                tels.Add(Telephone1Formatted);
            }
            if (!string.IsNullOrEmpty(Telephone2))
            {
                tels.Add(Telephone2Formatted);
            }

            var res = new StringBuilder();

            res.Append(AdresseCompleteFormatted);
            res.AppendLine();

            // The "Tel : " and "Fax : " lines are always written, even when no phone or fax
            // exists. They then stay empty after the label.
            res.Append("Tel : ");
            if (tels.Count == 2)
            {
                res.Append(tels[0] + "  -  " + tels[1]);
            }
            else if (tels.Count == 1)
            {
                res.Append(tels[0]);
            }
            res.AppendLine();

            res.Append("Fax : " + FaxFormatted);

            return res.ToString();
        }
    }

    /// <summary>
    /// Obtient ou définit la civilité.
    /// </summary>
    public string Civilite { get; set; }

    /// <summary>
    /// Obtient ou définit le code postal.
    /// </summary>
    public string CodePostal { get; set; }

    /// <summary>
    /// Obtient le code postal et la commune.
    /// </summary>
    public string CodePostalCommuneComplet => "{0} {1}".ToFormatInvariant(CodePostal, Commune).Trim();

    /// <summary>
    /// Obtient ou défnit la commune.
    /// </summary>
    public string Commune { get; set; }

    /// <summary>
    /// Obtient ou définit le fax.
    /// </summary>
    public string? Fax { get; set; }

    /// <summary>
    /// Obtient le numéro de fax formatté.
    /// </summary>
    public string FaxFormatted => FormatTelephone(Fax);

    /// <summary>
    /// Obtient ou définit le mail associé au contact.
    /// </summary>
    public string Mail { get; set; }

    /// <summary>
    /// Obtient ou définit la nom du contact.
    /// </summary>
    public string Nom { get; set; }

    /// <summary>
    /// Obtient le nom complet du contact, mergé avec la civilité.
    /// </summary>
    public string NomComplet => (Civilite + " " + Nom).Trim();

    /// <summary>
    /// Obtient ou définit le nom du contact associé à l'adresse.
    /// </summary>
    public string NomContact { get; set; }

    /// <summary>
    /// Obtient ou définit le téléphone 1.
    /// </summary>
    public string? Telephone1 { get; set; }

    /// <summary>
    /// Obtient le téléphone 1 formatté.
    /// </summary>
    public string Telephone1Formatted => FormatTelephone(Telephone1);

    /// <summary>
    /// Obtient ou définit le téléphone 2.
    /// </summary>
    public string? Telephone2 { get; set; }

    /// <summary>
    /// Obtient le téléphone 2 formatté.
    /// </summary>
    public string Telephone2Formatted => FormatTelephone(Telephone2);


    /// <summary>
    /// Compare les champs adresses de ce contact avec ceux d'un autre contact afin
    /// de connaître s'ils sont identiques.
    /// </summary>
    /// <param name="otherAdresse">L'autre contact avec les champs adresses à comparer avec l'instance courante.</param>
    /// <returns>'Vrai' si les adresses sont identiques, 'faux' dans le cas contraire.</returns>
    /// <exception cref="System.ArgumentNullException">
    /// Lancée si l'autre contact n'est pas fourni.
    /// </exception>
    public bool CompareAdresse(ISimpleAdresse otherAdresse)
    {
        ArgumentNullException.ThrowIfNull(otherAdresse);

        // The title is normalised before comparing, so "m.", "M" and "Mr" all compare equal as
        // "MR".
        var civil = NormalizeCivilite(Civilite).ToUpper(CultureInfo.CurrentCulture).Trim() ?? string.Empty;
        var otherCivil = NormalizeCivilite(otherAdresse.Civilite).ToUpper(CultureInfo.CurrentCulture).Trim() ?? string.Empty;
        if (civil != otherCivil)
        {
            return false;
        }
        // Only the title, name, address lines, postal code and commune are compared. Phones, fax,
        // mail and contact name are ignored. The case comparison follows the current culture.
        if ((Nom.ToUpper(CultureInfo.CurrentCulture).Trim() ?? string.Empty) != (otherAdresse.Nom.ToUpper(CultureInfo.CurrentCulture).Trim() ?? string.Empty))
        {
            return false;
        }
        if ((Adresse1.ToUpper(CultureInfo.CurrentCulture).Trim() ?? string.Empty) != (otherAdresse.Adresse1.ToUpper(CultureInfo.CurrentCulture).Trim() ?? string.Empty))
        {
            return false;
        }
        if ((Adresse2?.ToUpper(CultureInfo.CurrentCulture).Trim() ?? string.Empty) != (otherAdresse.Adresse2?.ToUpper(CultureInfo.CurrentCulture).Trim() ?? string.Empty))
        {
            return false;
        }
        if ((CodePostal.ToUpper(CultureInfo.CurrentCulture).Trim() ?? string.Empty) != (otherAdresse.CodePostal.ToUpper(CultureInfo.CurrentCulture).Trim() ?? string.Empty))
        {
            return false;
        }
        // Hyphens become spaces before comparing, so "Saint-Denis" matches "SAINT DENIS".
        if ((NormalizeCommune(Commune).ToUpper(CultureInfo.CurrentCulture).Trim() ?? string.Empty) != (NormalizeCommune(otherAdresse.Commune).ToUpper(CultureInfo.CurrentCulture).Trim() ?? string.Empty))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Définit les informations liées à une adresse à partie de ce qui se trouve dans l'objet adresse ci-dessus.
    /// </summary>
    /// <param name="adr">Une instance de type 'ISimpleAdresse' avec les informations à utiliser dans cette instance.</param>
    public void SetCompleteAdresse(ISimpleAdresse adr)
    {
        ArgumentNullException.ThrowIfNull(adr);

        Civilite = adr.Civilite;
        Nom = adr.Nom;
        Adresse1 = adr.Adresse1;
        Adresse2 = adr.Adresse2;
        CodePostal = adr.CodePostal;
        Commune = adr.Commune;
        Telephone1 = adr.Telephone1;
        Telephone2 = adr.Telephone2;
        Fax = adr.Fax;
        Mail = adr.Mail;
        NomContact = adr.NomContact;
    }


    /// <summary>
    /// Convertit l'instance courante en une nouvelle instance qui réfère stockée en base.
    /// </summary>
    /// <returns>La nouvelle instance qui réfère stockée dans la base à partir de l'instance courante.</returns>
    public IAdresse ToAdresse() => 
        new Adresse(this, CB_Domain_Models.SimpleAdresse_ToAdresse_PaysDefaut);

    /// <summary>
    /// Convertit l'instance courante en une nouvelle instance qui réfère stockée en base.
    /// </summary>
    /// <returns>La nouvelle instance qui réfère stockée dans la base à partir de l'instance courante.</returns>
    public IAdresse ToAdresse(string pays) =>
        new Adresse(this, pays);

    /// <summary>
    /// Met à forme le texte du téléphone afin de pouvoir plus facilement le
    /// donner à l'usager.
    /// </summary>
    /// <param name="tel">Le texte du téléphone non formaté.</param>
    /// <returns>La chaîne de caractère mise en forme du téléphone.</returns>
    private static string FormatTelephone(string? tel)
    {
        if (string.IsNullOrEmpty(tel))
        {
            return string.Empty;
        }
        var t = tel.Trim().Replace(".", string.Empty);
        // Dots are stripped, and a 10-character result is regrouped into dotted pairs. Any other
        // length returns the original input unchanged.
        return t.Length != 10 ? tel : t.Substring(0, 2) + "." + t.Substring(2, 2) + "." + t.Substring(4, 2) + "." + t.Substring(6, 2) + "." + t.Substring(8, 2);
    }

    /// <summary>
    /// Normalise la commune pour corriger la mauvaises habitudes de mise en place de la ponctuation de type saint-denis.
    /// Le tiret devient un espace...
    /// </summary>
    /// <param name="commune">La commune non fiabilisée.</param>
    /// <returns>La commune normalisée.</returns>
    private static string NormalizeCommune(string commune) => commune.Replace("-", " ");

    /// <summary>
    /// Normalise la civilité en transformant les choix rencontrés régulièrement dans des valeurs standardisées.
    /// </summary>
    /// <param name="civil">La valeur non fiable à remplacer ou pas.</param>
    /// <returns>La valeur normalisée pour être utilisée en référence.</returns>
    private string NormalizeCivilite(string civil)
    {
        // The switch tests the upper-case form, but values it does not recognise are returned in
        // their original case. The caller then upper-cases the result itself.
        string civ = civil.ToUpperInvariant() ?? string.Empty;
        return civ switch
        {
            "M" or "M." or "MR" => "MR",
            "MM" or "MM." => "MM",
            _ => civil,
        };
    }
}
