/*
 * Holds a postal contact as mutable strings and builds display text and comparisons from them. The
 * formatted properties build on one another: AdresseCompleteTelFaxFormatted starts from
 * AdresseCompleteFormatted, which uses NomComplet and CodePostalCommuneComplet, and every phone or
 * fax output goes through FormatTelephone. CompareAdresse matches only the civility, name, address
 * lines, postal code and town, ignoring case and surrounding spaces, civility spelling variants
 * and hyphens in the town. ToAdresse wraps the instance into an Adresse with either a given
 * country or a default one.
 */
using GallaTor.Extensions;
using System;
using System.Text;

namespace GallaTor.Domain.Entities;

public sealed class SimpleAdresse : ISimpleAdresse
{
    #region Constructeurs

    /// <summary>
    /// Starts every text field as an empty string rather than null.
    /// </summary>
    public SimpleAdresse()
    {
        this.Civilite = string.Empty;
        this.Nom = string.Empty;
        this.Adresse1 = string.Empty;
        this.Adresse2 = string.Empty;
        this.CodePostal = string.Empty;
        this.Commune = string.Empty;
        this.Telephone1 = string.Empty;
        this.Telephone2 = string.Empty;
        this.Fax = string.Empty;
        this.Mail = string.Empty;
        this.NomContact = string.Empty;
    }

    /// <summary>
    /// Copies the same eleven fields as SetCompleteAdresse and throws ArgumentNullException when
    /// adr is null.
    /// </summary>
    public SimpleAdresse(ISimpleAdresse adr)
    {
        ArgumentNullException.ThrowIfNull(adr);
        this.Civilite = adr.Civilite;
        this.Nom = adr.Nom;
        this.Adresse1 = adr.Adresse1;
        this.Adresse2 = adr.Adresse2;
        this.CodePostal = adr.CodePostal;
        this.Commune = adr.Commune;
        this.Telephone1 = adr.Telephone1;
        this.Telephone2 = adr.Telephone2;
        this.Fax = adr.Fax;
        this.Mail = adr.Mail;
        this.NomContact = adr.NomContact;
    }

    /// <summary>
    /// Stores each argument as given, with no null check or trimming.
    /// </summary>
    public SimpleAdresse(string civil, string nom, string adresse, string adresse2,
        string cPostal, string commune,
        string tel1, string tel2, string fax,
        string mail, string nomContact)
    {
        this.Civilite = civil;
        this.Nom = nom;
        this.Adresse1 = adresse;
        this.Adresse2 = adresse2;
        this.CodePostal = cPostal;
        this.Commune = commune;
        this.Telephone1 = tel1;
        this.Telephone2 = tel2;
        this.Fax = fax;
        this.Mail = mail;
        this.NomContact = nomContact;
    }
    #endregion

    #region Propriétés
    public string Adresse1 { get; set; }
    public string Adresse2 { get; set; }
    /// <summary>
    /// Civilité and name, Adresse1 and the postal code with town each take one line, and Adresse2
    /// is added only when it is not blank. No newline follows the last line. For example, Civilite
    /// "M", Nom "X", Adresse1 "1 rue Y", a blank Adresse2, CodePostal "75001" and Commune "Paris"
    /// give "M X", "1 rue Y" and "75001 Paris" on three lines.
    /// </summary>
    public string AdresseCompleteFormatted
    {
        get
        {
            StringBuilder bld = new StringBuilder();

            // the person...
            bld.Append(this.NomComplet);
            bld.AppendLine();

            // line 1
            bld.Append(this.Adresse1);
            bld.AppendLine();

            // line 2
            if (!string.IsNullOrWhiteSpace(this.Adresse2))
            {
                // The line is trimmed, whereas Adresse1 is appended untrimmed and always gets its
                // own line, even when empty.
                bld.Append(this.Adresse2.Trim());
                bld.AppendLine();
            }

            bld.Append(this.CodePostalCommuneComplet);

            return bld.ToString();
        }
    }

    /// <summary>
    /// Only non-empty phones are listed, but the "Tel : " and "Fax : " labels are always written,
    /// so an address without numbers still ends with both bare labels.
    /// </summary>
    public string AdresseCompleteTelFaxFormatted
    {
        get
        {
            System.Collections.Generic.List<string> tels = new System.Collections.Generic.List<string>();
            if (!string.IsNullOrEmpty(this.Telephone1))
                tels.Add(this.Telephone1Formatted);

            if (!string.IsNullOrEmpty(this.Telephone2))
                tels.Add(this.Telephone2Formatted);

            StringBuilder bld = new StringBuilder();
            bld.Append(this.AdresseCompleteFormatted);
            bld.AppendLine();
            bld.Append("Tel : ");
            // With phones "0102030405" and "0607080910", this writes "Tel : 01.02.03.04.05  -
            // 06.07.08.09.10".
            if (tels.Count == 2)
            {
                bld.Append(tels[0] + "  -  " + tels[1]);
            }
            else if (tels.Count == 1)
            {
                bld.Append(tels[0]);
            }
            bld.AppendLine();

            bld.Append("Fax : " + this.FaxFormatted);
            return bld.ToString();
        }
    }

    public string Civilite { get; set; }
    public string CodePostal { get; set; }
    /// <summary>
    /// The trim drops the leftover space when one part is empty, so an empty CodePostal with
    /// Commune "Paris" gives "Paris".
    /// </summary>
    public string CodePostalCommuneComplet { get { return "{0} {1}".ToFormatInvariant(this.CodePostal, this.Commune).Trim(); } }
    public string Commune { get; set; }
    public string Fax { get; set; }
    public string FaxFormatted { get { return FormatTelephone(this.Fax); } }
    public string Mail { get; set; }
    public string Nom { get; set; }
    /// <summary>
    /// A null Civilite concatenates as empty, and the trim then removes the leading space.
    /// </summary>
    public string NomComplet { get { return (this.Civilite + " " + this.Nom).Trim(); } }
    public string NomContact { get; set; }
    public string Telephone1 { get; set; }
    public string Telephone1Formatted { get { return FormatTelephone(this.Telephone1); } }
    public string Telephone2 { get; set; }
    public string Telephone2Formatted { get { return FormatTelephone(this.Telephone2); } }

    #endregion

    #region Méthodes

    /// <summary>
    /// Returns false at the first differing field and true only when all six compared fields match.
    /// Telephones, fax, mail and contact name are ignored. A null field counts as an empty one, and
    /// upper-casing uses the current culture, so results can vary with the thread culture. For
    /// example, civilities "m." and "MR" are equal because both normalize to "MR".
    /// </summary>
    public bool CompareAdresse(ISimpleAdresse otherAdresse)
    {
        ArgumentNullException.ThrowIfNull(otherAdresse);

        // Appel aux sous-méthodes privées pour normaliser la civilité et la commune :
        if ((this.NormalizeCivilite(this.Civilite ?? string.Empty).ToUpper(System.Globalization.CultureInfo.CurrentCulture).Trim() ?? string.Empty)
            != (this.NormalizeCivilite(otherAdresse.Civilite ?? string.Empty).ToUpper(System.Globalization.CultureInfo.CurrentCulture).Trim() ?? string.Empty)) return false;
        if ((this.Nom?.ToUpper(System.Globalization.CultureInfo.CurrentCulture).Trim() ?? string.Empty)
            != (otherAdresse.Nom?.ToUpper(System.Globalization.CultureInfo.CurrentCulture).Trim() ?? string.Empty)) return false;
        if ((this.Adresse1?.ToUpper(System.Globalization.CultureInfo.CurrentCulture).Trim() ?? string.Empty)
            != (otherAdresse.Adresse1?.ToUpper(System.Globalization.CultureInfo.CurrentCulture).Trim() ?? string.Empty)) return false;
        if ((this.Adresse2?.ToUpper(System.Globalization.CultureInfo.CurrentCulture).Trim() ?? string.Empty)
            != (otherAdresse.Adresse2?.ToUpper(System.Globalization.CultureInfo.CurrentCulture).Trim() ?? string.Empty)) return false;
        if ((this.CodePostal?.ToUpper(System.Globalization.CultureInfo.CurrentCulture).Trim() ?? string.Empty)
            != (otherAdresse.CodePostal?.ToUpper(System.Globalization.CultureInfo.CurrentCulture).Trim() ?? string.Empty)) return false;
        // Hyphens become spaces before upper-casing, so "Aix-en-Provence" matches "aix en
        // provence".
        if ((NormalizeCommune(this.Commune ?? string.Empty).ToUpper(System.Globalization.CultureInfo.CurrentCulture).Trim() ?? string.Empty)
            != (NormalizeCommune(otherAdresse.Commune ?? string.Empty).ToUpper(System.Globalization.CultureInfo.CurrentCulture).Trim() ?? string.Empty)) return false;

        return true;
    }

    /// <summary>
    /// Overwrites all eleven fields from adr, phones and mail included, and throws when adr is
    /// null.
    /// </summary>
    public void SetCompleteAdresse(ISimpleAdresse adr)
    {
        ArgumentNullException.ThrowIfNull(adr);
        this.Civilite = adr.Civilite;
        this.Nom = adr.Nom;
        this.Adresse1 = adr.Adresse1;
        this.Adresse2 = adr.Adresse2;
        this.CodePostal = adr.CodePostal;
        this.Commune = adr.Commune;
        this.Telephone1 = adr.Telephone1;
        this.Telephone2 = adr.Telephone2;
        this.Fax = adr.Fax;
        this.Mail = adr.Mail;
        this.NomContact = adr.NomContact;
    }

    /// <summary>
    /// Format de numéro de téléphone.
    /// Si format classique, retourne le numéro au format "NN.NN.NN.NN.NN"
    /// </summary>
    private static string FormatTelephone(string tel)
    {
        // Null or empty input yields an empty string, so the formatted properties never return
        // null.
        if (string.IsNullOrEmpty(tel)) return string.Empty;

        // Dots are removed after trimming, and only a result of exactly ten characters is
        // regrouped in pairs. For example, " 01.02.03.04.05 " becomes "01.02.03.04.05". Any other
        // length, such as "01 02 03 04 05" with its inner spaces, is returned exactly as passed
        // in. The characters are not checked to be digits.
        string telFormatted = tel.Trim().Replace(".", string.Empty);
        if (telFormatted.Length != 10) return tel;
        return telFormatted.Substring(0, 2) + "." + telFormatted.Substring(2, 2) + "." + telFormatted.Substring(4, 2) + "." + telFormatted.Substring(6, 2) + "." + telFormatted.Substring(8, 2);
    }

    /// <summary>
    /// Gere les communes multiple account d'éguilles
    /// </summary>
    private static string NormalizeCommune(string commune)
    {
        // Cette méthode remplace chaque "-" par ' ' pour la source et la cible
        return commune.Replace("-", " ");
    }

    /// <summary>
    /// Harmonisation de la gestion de la civilité
    /// </summary>
    private string NormalizeCivilite(string civil)
    {
        // Initialisation de result avec la valeur récupérée, mise en majuscules
        string result = civil.ToUpperInvariant() ?? string.Empty;
        // The match is made on the invariant upper-case form: "M", "M." and "MR" map to "MR", and
        // "MM" and "MM." map to "MM".
        switch (result)
        {
            case "M":
            case "M.":
            case "MR":
                return "MR";
            case "MM":
            case "MM.":
                return "MM";
            default:
                // Unmatched values come back unchanged, with no upper-casing; CompareAdresse
                // upper-cases and trims them afterwards.
                return civil;
        }
    }

    #endregion

    /// <summary>
    /// Uses the country value CB_Domain_Entities.SimpleAdresse_ToAdresse_PaysDefaut.
    /// </summary>
    public IAdresse ToAdresse()
        => new Adresse(this, CB_Domain_Entities.SimpleAdresse_ToAdresse_PaysDefaut);

    /// <summary>
    /// Same as the parameterless overload, but with a country supplied by the caller.
    /// </summary>
    public IAdresse ToAdresse(string pays)
        => new Adresse(this, pays);
}
