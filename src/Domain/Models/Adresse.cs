using GallaTor.Domain.Primitives;
using GallaTor.Extensions;
using System.Globalization;
using System.Linq;
using System.Text;

namespace GallaTor.Domain.Models;

/// <summary>
/// La classe <see cref="Adresse"/> représente les informations complètes liées à une adresse physique.
/// </summary>
/// <remarks>
/// Il s'agit d'une représentation utilisée pour les informations d'entreprise.
/// </remarks>
public sealed class Adresse : IAdresse
{
    /// <summary>
    /// Initialisation d'une nouvelle instance de la classe <see cref="Adresse"/>.
    /// </summary>
    public Adresse()
    {
        // Every field starts as an empty string rather than null, so the formatting properties can
        // call Trim and concatenate without null checks.
        Destinataire1 = string.Empty;
        Destinataire2 = string.Empty;
        ComplementAdresse = string.Empty;
        AdresseVoie = string.Empty;
        DistributionSpeciale = string.Empty;
        CodePostal = string.Empty;
        Commune = string.Empty;
        Pays = string.Empty;
        Telephone1 = string.Empty;
        Telephone2 = string.Empty;
        Fax = string.Empty;
        Mail = string.Empty;
        NomContact = string.Empty;
    }

    /// <summary>
    /// Initialise une nouvelle instance de la <see cref="Adresse"/>.
    /// </summary>
    /// <param name="adr">L'adresse à stocker.</param>
    public Adresse(IAdresse adr)
        : this() => SetCompleteAdresse(adr);

    /// <summary>
    /// Initialise une nouvelle instance de la <see cref="Adresse"/>.
    /// </summary>
    /// <param name="adr">L'adresse à stocker.</param>
    public Adresse(ISimpleAdresse adr, string pays)
        : this() => SetCompleteAdresse(adr, pays);

    /// <summary>
    /// Initialise une nouvelle instance de la <see cref="Adresse"/>.
    /// </summary>
    /// <param name="dest1">Le premier destinataire.</param>
    /// <param name="dest2">Le second destinataire.</param>
    /// <param name="complAdr">La complément d'adresse.</param>
    /// <param name="adrVoie">L'adresse voie.</param>
    /// <param name="distSpec">La distribution spéciale.</param>
    /// <param name="cPostal">Le code postal.</param>
    /// <param name="commune">La commune.</param>
    /// <param name="tel1">Le premier téléphone.</param>
    /// <param name="tel2">Le second téléphone.</param>
    /// <param name="fax">Le fax.</param>
    /// <param name="mail">Le mail.</param>
    public Adresse(
        string dest1, 
        string dest2, 
        string complAdr, 
        string adrVoie, 
        string distSpec, 
        string cPostal, 
        string commune, 
        string pays, 
        string tel1, 
        string tel2, 
        string fax, 
        string mail,
        string nomContact)
    {
        // These values are stored as given, with no trimming or null replacement, unlike the
        // SetXxx methods. The formatting properties trim them when they build output.
        Destinataire1 = dest1;
        Destinataire2 = dest2;
        ComplementAdresse = complAdr;
        AdresseVoie = adrVoie;
        DistributionSpeciale = distSpec;
        CodePostal = cPostal;
        Commune = commune;
        Pays = pays;
        Telephone1 = tel1;
        Telephone2 = tel2;
        Fax = fax;
        Mail = mail;
        NomContact = nomContact;
    }

    /// <summary>
    /// Obtient une représentation de l'adresse, avec le pays, formattée pour un envoi, en multi-ligne
    /// en utilisant des sauts de ligne.
    /// </summary>
    public string AdresseCompleteAvecPaysFormatted
    {
        get
        {
            // Builds the address block, then adds the country on its own line. A line break goes
            // in only when something comes before it, so the result never starts with an empty
            // line.
            var res = new StringBuilder();

            res.Append(AdresseCompleteFormatted);
            if (!string.IsNullOrWhiteSpace(Pays))
            {
                if (res.Length > 0)
                {
                    res.AppendLine();
                }
                res.Append(Pays.Trim());
            }
            return res.ToString();
        }
    }

    /// <summary>
    /// Obtient une représentation de l'adresse, avec le pays-téléphones formattée pour un envoi, en multi-ligne
    /// en utilisant des sauts de ligne.
    /// </summary>
    public string AdresseCompleteAvecPaysTelFaxFormatted
    {
        get
        {
            var res = new StringBuilder();

            // Includes the country. A phone/fax block is appended only when one exists, so an
            // address with no numbers produces no trailing line.
            res.Append(AdresseCompleteAvecPaysFormatted);
            if (!string.IsNullOrEmpty(TelephonesFaxFormatted))
            {
                if (res.Length > 0)
                {
                    res.AppendLine();
                }
                res.Append(TelephonesFaxFormatted);
            }
            return res.ToString();
        }
    }

    /// <summary>
    /// Obtient une représentation de l'adresse formattée pour un envoi, en multi-ligne
    /// en utilisant des sauts de ligne.
    /// </summary>
    public string AdresseCompleteFormatted
    {
        get
        {
            var res = new StringBuilder();
            // Each part is added only when it is not blank, and a line break is inserted only
            // between two parts. For example, Destinataire1 "ACME", an empty Destinataire2,
            // AdresseVoie "1 rue X" and CodePostal/Commune "75001 PARIS" give "ACME\n1 rue
            // X\n75001 PARIS".
            if (!string.IsNullOrWhiteSpace(Destinataire1))
            {
                res.Append(Destinataire1.Trim());
            }
            if (!string.IsNullOrWhiteSpace(Destinataire2))
            {
                if (res.Length > 0)
                {
                    res.AppendLine();
                }
                res.Append(Destinataire2.Trim());
            }
            // AdresseSeuleFormatted is rebuilt on each read, so it is computed twice here. It can
            // span several lines itself.
            if (!string.IsNullOrWhiteSpace(AdresseSeuleFormatted))
            {
                if (res.Length > 0)
                {
                    res.AppendLine();
                }
                res.Append(AdresseSeuleFormatted.Trim());
            }
            // CodePostalCommune is already trimmed, so a postal code with no commune yields just
            // the code, with no trailing space.
            if (!string.IsNullOrWhiteSpace(CodePostalCommune))
            {
                if (res.Length > 0)
                {
                    res.AppendLine();
                }
                res.Append(CodePostalCommune.Trim());
            }
            return res.ToString();
        }
    }

    /// <summary>
    /// Obtient une représentation de l'adresse avec les téléphones formattée pour un envoi, en multi-ligne
    /// en utilisant des sauts de ligne.
    /// </summary>
    public string AdresseCompleteTelFaxFormatted
    {
        get
        {
            var res = new StringBuilder();

            // This is the same as AdresseCompleteAvecPaysTelFaxFormatted but without the country
            // line.
            res.Append(AdresseCompleteFormatted);
            if (!string.IsNullOrEmpty(TelephonesFaxFormatted))
            {
                if (res.Length > 0)
                {
                    res.AppendLine();
                }
                res.Append(TelephonesFaxFormatted);
            }
            return res.ToString();
        }
    }

    /// <summary>
    /// Obtient une représentation de l'adresse sans les destinataires, complément et les distributions spéciales formattée pour un envoi, en multi-ligne
    /// en utilisant des sauts de ligne.
    /// </summary>
    public string AdresseSeuleFormatted
    {
        get
        {
            // Recipients are excluded. Only the complement, the street and the special
            // distribution appear, in that order, one per line.
            var res = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(ComplementAdresse))
            {
                res.Append(ComplementAdresse.Trim());
            }
            if (!string.IsNullOrWhiteSpace(AdresseVoie))
            {
                if (res.Length > 0)
                {
                    res.AppendLine();
                }
                res.Append(AdresseVoie.Trim());
            }
            if (!string.IsNullOrWhiteSpace(DistributionSpeciale))
            {
                if (res.Length > 0)
                {
                    res.AppendLine();
                }
                res.Append(DistributionSpeciale.Trim());
            }
            return res.ToString();
        }
    }

    /// <summary>
    /// Obtient l'adresse voie.
    /// </summary>
    public string AdresseVoie { get; private set; }

    /// <summary>
    /// Obtient le code postal.
    /// </summary>
    public string CodePostal { get; private set; }

    /// <summary>
    /// Obtient le code postal et la commune concaténés.
    /// </summary>
    public string CodePostalCommune => (CodePostal + " " + Commune).Trim();

    /// <summary>
    /// Obtient la commune.
    /// </summary>
    public string Commune { get; private set; }

    /// <summary>
    /// Obtient le complément d'adresse.
    /// </summary>
    public string ComplementAdresse { get; private set; }

    /// <summary>
    /// Obtient le destinataire 1.
    /// </summary>
    public string Destinataire1 { get; private set; }

    /// <summary>
    /// Obtient le destinataire 2.
    /// </summary>
    public string Destinataire2 { get; private set; }

    /// <summary>
    /// Obtient la distribution spéciale.
    /// </summary>
    public string DistributionSpeciale { get; private set; }

    /// <summary>
    /// Obtient le fax.
    /// </summary>
    public string Fax { get; private set; }

    /// <summary>
    /// Obtient le fax formatté.
    /// </summary>
    public string FaxFormatted => FormatTelephone(Fax);

    /// <summary>
    /// Obtient le mail.
    /// </summary>
    public string Mail { get; private set; }

    /// <summary>
    /// Obtient le nom du contact associé à cette adresse.
    /// </summary>
    public string NomContact { get; private set; }

    /// <summary>
    /// Obtient le pays.
    /// </summary>
    public string Pays { get; private set; }

    /// <summary>
    /// Obtient le téléphone 1.
    /// </summary>
    public string? Telephone1 { get; private set; }

    /// <summary>
    /// Obtient le téléphone 1 formatté.
    /// </summary>
    public string Telephone1Formatted => FormatTelephone(Telephone1); 

    /// <summary>
    /// Obtient le téléphone 2.
    /// </summary>
    public string? Telephone2 { get; private set; }

    /// <summary>
    /// Obtient le téléphone 2 formatté.
    /// </summary>
    public string Telephone2Formatted => FormatTelephone(Telephone2);

    /// <summary>
    /// Obtient les téléphones et le fax formatté.
    /// </summary>
    public string TelephonesFaxFormatted 
    {
        get
        {
            var res = new StringBuilder();
            // Phones come first and the fax follows on its own line with the prefix "Fax : ". The
            // fax is tested on its raw value and written in its formatted form.
            if (!string.IsNullOrEmpty(TelephonesFormatted))
            {
                res.Append(TelephonesFormatted);
            }
            if (!string.IsNullOrWhiteSpace(Fax))
            {
                if (res.Length > 0)
                {
                    res.AppendLine();
                }
                res.Append("Fax : " + FaxFormatted);
            }
            return res.ToString();
        }
    }

    /// <summary>
    /// Obtient les téléphones formatté en fonction de ceux déjà fournis.
    /// </summary>
    public string TelephonesFormatted 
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

            // Two phones are joined by "  -  " (two spaces each side), for example "Tel :
            // 01.23.45.67.89  -  06.11.22.33.44". With no phones the result is an empty string, so
            // callers can skip the line entirely.
            return tels.Count switch
            {
                2 => "Tel : " + tels[0] + "  -  " + tels[1],
                1 => "Tel : " + tels[0],
                _ => string.Empty,
            };
        }
    }

    /// <summary>
    /// Compare l'adresse courante avec otherAdresse.
    /// </summary>
    /// <param name="otherAdresse">
    /// L'autre adresse avec laquelle comparer l'adresse courante.
    /// </param>
    /// <returns>
    /// Vrai si les deux adresses sont identiques, faux sinon.
    /// </returns>
    /// <exception cref="System.ArgumentNullException">
    /// Lancé si le paramètre otherAdresse n'est pas fourni.
    /// </exception>
    public bool CompareAdresse(IAdresse otherAdresse)
    {
        // The comparison ignores case (current culture) and surrounding spaces. Phones, fax, mail
        // and contact name are not compared.
        ArgumentNullException.ThrowIfNull(otherAdresse);

        // The first comparison that differs returns false, so later fields are not evaluated.
        if (Destinataire1.ToUpper(CultureInfo.CurrentCulture).Trim() != otherAdresse.Destinataire1.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }

        // For these fields a null on either side counts as an empty string before comparing.
        var dest2 = Destinataire2 ?? string.Empty;
        var otherDest2 = otherAdresse.Destinataire2 ?? string.Empty;
        if (dest2.ToUpper(CultureInfo.CurrentCulture).Trim() != otherDest2.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }

        var comp = ComplementAdresse ?? string.Empty;
        var otherComp = otherAdresse.ComplementAdresse ?? string.Empty;
        if (comp.ToUpper(CultureInfo.CurrentCulture).Trim() != otherComp.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }

        var adrVoie = AdresseVoie ?? string.Empty;
        var otherAdrVoie = otherAdresse.AdresseVoie ?? string.Empty;
        if (adrVoie.ToUpper(CultureInfo.CurrentCulture).Trim() != otherAdrVoie.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }

        var distSpec = DistributionSpeciale ?? string.Empty;
        var otherDistSpec = otherAdresse.DistributionSpeciale ?? string.Empty;
        if (distSpec.ToUpper(CultureInfo.CurrentCulture).Trim() != otherDistSpec.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }

        if (CodePostal.ToUpper(CultureInfo.CurrentCulture).Trim() != otherAdresse.CodePostal.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }

        // Hyphens become spaces before comparing, so "SAINT-DENIS" and "Saint Denis" count as the
        // same commune.
        if (NormalizeCommune(Commune).ToUpper(CultureInfo.CurrentCulture).Trim() != NormalizeCommune(otherAdresse.Commune).ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }

        // The country takes part in the comparison, so two otherwise identical addresses with
        // different countries are not equal.
        if (Pays.ToUpper(CultureInfo.CurrentCulture).Trim() != otherAdresse.Pays.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Définit la possibilité d'avoir une adresse voie.
    /// </summary>
    /// <param name="adresVoie">Le nom de la voie.</param>
    public void SetAdresseVoie(string? adresVoie) =>
        AdresseVoie = string.IsNullOrEmpty(adresVoie) ? string.Empty : adresVoie.Trim();

    /// <summary>
    /// Définit le code postal de l'adresse.
    /// </summary>
    /// <param name="cPost">Le code postal.</param>
    public void SetCodePostal(string? cPost) =>
        CodePostal = string.IsNullOrEmpty(cPost) ? string.Empty : cPost.Trim();

    /// <summary>
    /// Définit la commune de l'adresse.
    /// </summary>
    /// <param name="com">La commune de l'adresse.</param>
    public void SetCommune(string? com) =>
        Commune = string.IsNullOrEmpty(com) ? string.Empty : com.Trim();

    /// <summary>
    /// Définit le complément de la voie de l'adresse.
    /// </summary>
    /// <param name="complAdr">Le complément de la voie de l'adresse.</param>
    public void SetComplementAdresse(string? complAdr) =>
        ComplementAdresse = string.IsNullOrEmpty(complAdr) ? string.Empty : complAdr.Trim();

    /// <summary>
    /// Définit les champs de Adresse.
    /// </summary>
    /// <param name="adr">
    /// L'interface qui contient les valeurs à assigner aux champs de cette classe.
    /// </param>
    /// <exception cref="System.ArgumentNullException">
    /// Lancé si le paramètre adr n'est pas fourni.
    /// </exception>
    public void SetCompleteAdresse(IAdresse adr)
    {
        // All thirteen fields are copied as they are, with no trimming or null replacement.
        ArgumentNullException.ThrowIfNull(adr);

        Destinataire1 = adr.Destinataire1;
        Destinataire2 = adr.Destinataire2;
        ComplementAdresse = adr.ComplementAdresse;
        AdresseVoie = adr.AdresseVoie;
        DistributionSpeciale = adr.DistributionSpeciale;
        CodePostal = adr.CodePostal;
        Commune = adr.Commune;
        Pays = adr.Pays;
        Telephone1 = adr.Telephone1;
        Telephone2 = adr.Telephone2;
        Fax = adr.Fax;
        Mail = adr.Mail;
        NomContact = adr.NomContact;
    }

    /// <summary>
    /// Définit les champs de Adresse.
    /// </summary>
    /// <param name="adr">
    /// L'interface qui contient les valeurs à assigner aux champs de cette classe.
    /// </param>
    /// <exception cref="System.ArgumentNullException">
    /// Lancé si le paramètre adr n'est pas fourni.
    /// </exception>
    public void SetCompleteAdresse(ISimpleAdresse adr, string pays)
    {
        ArgumentNullException.ThrowIfNull(adr);

        // Mapping from the simple form: NomComplet, which is the title plus the name, becomes
        // Destinataire1. Adresse1 becomes the street and Adresse2 becomes the special
        // distribution. The second recipient and the complement are cleared, and the country comes
        // from the argument.
        Destinataire1 = adr.NomComplet;
        Destinataire2 = string.Empty;
        ComplementAdresse = string.Empty;
        AdresseVoie = adr.Adresse1;
        DistributionSpeciale = adr.Adresse2;
        CodePostal = adr.CodePostal;
        Commune = adr.Commune;
        Pays = pays;
        Telephone1 = adr.Telephone1;
        Telephone2 = adr.Telephone2;
        Fax = adr.Fax;
        Mail = adr.Mail;
        NomContact = adr.NomContact;
    }

    /// <summary>
    /// Définit le premier destinataire de l'adresse.
    /// </summary>
    /// <param name="dest1">Le premier destinataire de l'adresse.</param>
    public void SetDestinataire1(string? dest1) =>
        Destinataire1 = string.IsNullOrEmpty(dest1) ? string.Empty : dest1.Trim();

    /// <summary>
    /// Définit le second destinataire de l'adresse.
    /// </summary>
    /// <param name="dest2">Le second destinataire de l'adresse.</param>
    public void SetDestinataire2(string? dest2) =>
        Destinataire2 = string.IsNullOrEmpty(dest2) ? string.Empty : dest2.Trim();

    /// <summary>
    /// Définit le complément de la distribution spéciale de l'adresse.
    /// </summary>
    /// <param name="distSpec">Le complément de la distribution spéciale de l'adresse.</param>
    public void SetDistributionSpeciale(string? distSpec) =>
        DistributionSpeciale = string.IsNullOrEmpty(distSpec) ? string.Empty : distSpec.Trim();

    /// <summary>
    /// Définit le fax associé à l'adresse.
    /// </summary>
    /// <param name="fax">Le fax associé à l'adresse.</param>
    public void SetFax(string? fax) =>
        Fax = string.IsNullOrEmpty(fax) ? string.Empty : fax.Trim();

    /// <summary>
    /// Définit le mail associé à l'adresse.
    /// </summary>
    /// <param name="mail">Le mail associé à l'adresse.</param>
    public void SetMail(string? mail) =>
        Mail = string.IsNullOrEmpty(mail) ? string.Empty : mail.Trim();

    /// <summary>
    /// Définit le nom du contact associé à cette adresse.
    /// </summary>
    /// <param name="nomContact">Le nom du contact associé à l'adresse.</param>
    public void SetNomContact(string? nomContact) =>
        NomContact = string.IsNullOrEmpty(nomContact) ? string.Empty : nomContact.Trim();

    /// <summary>
    /// Définit le pays de l'adresse.
    /// </summary>
    /// <param name="pays">Le pays de l'adresse.</param>
    public void SetPays(string? pays) =>
        Pays = string.IsNullOrEmpty(pays) ? string.Empty : pays.Trim();

    /// <summary>
    /// Définit le premier téléphone associé à l'adresse.
    /// </summary>
    /// <param name="tel1">Le premier téléphone associé à l'adresse.</param>
    public void SetTelephone1(string? tel1) =>
        Telephone1 = string.IsNullOrEmpty(tel1) ? string.Empty : tel1.Trim();

    /// <summary>
    /// Définit le second téléphone associé à l'adresse.
    /// </summary>
    /// <param name="tel2">Le second téléphone associé à l'adresse.</param>
    public void SetTelephone2(string? tel2) =>
        Telephone2 = string.IsNullOrEmpty(tel2) ? string.Empty : tel2.Trim();

    /// <summary>
    /// Met à forme le texte du téléphone afin de pouvoir plus facilement le
    /// donner à l'usager.
    /// </summary>
    /// <param name="tel">Le texte du téléphone non formatté.</param>
    /// <returns>
    /// La chaîne de caractère mise en forme du téléphone.
    /// </returns>
    private static string FormatTelephone(string? tel)
    {
        // A null or empty number formats to an empty string, and the Formatted properties rely on
        // this.
        if (string.IsNullOrEmpty(tel))
        {
            return string.Empty;
        }
        // Only dots are removed before the length check, so spaces or dashes inside the number
        // stop it from matching 10 characters.
        var t = tel.Trim().Replace(".", string.Empty);
        // A 10-character number is split into pairs, for example "0123456789" or "01.23.45.67.89"
        // becomes "01.23.45.67.89". Any other length returns the input as it was, untrimmed, for
        // example "+33 1 23 45 67 89".
        return t.Length != 10 ? tel : t.Substring(0, 2) + "." + t.Substring(2, 2) + "." + t.Substring(4, 2) + "." + t.Substring(6, 2) + "." + t.Substring(8, 2);
    }

    /// <summary>
    /// Normalise la commune en remplaçant les tirets par des espaces.
    /// </summary>
    /// <param name="commune">La commune non fiabilisée.</param>
    /// <returns>La commune normalisée.</returns>
    private static string NormalizeCommune(string commune) => commune.Replace("-", " ");
}
