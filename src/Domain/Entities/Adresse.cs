using System.Globalization;
using System.Text;

namespace GallaTor.Domain.Entities;

/// <summary>
/// Adresse du client
/// </summary>
public sealed class Adresse : IAdresse
{
    /// <summary>
    /// Constructeur d'une adresse
    /// </summary>
    public Adresse()
    {
        // The parameterless constructor starts every field as an empty string, so the formatting
        // and comparison code can call Trim and ToUpper without a null check.
        Destinataire1 = string.Empty;
        Destinataire2 = string.Empty;
        ComplementAdresse = string.Empty;
        AdresseVoie = string.Empty;
        DistributionSpeciale = string.Empty;
        CodePostal = string.Empty;
        Commune = string.Empty;
        Pays = string.Empty;
        Telephone1 = string.Empty;
        Telephone2  = string.Empty;
        Fax = string.Empty;
        Mail = string.Empty;
        NomContact = string.Empty;
    }

    /// <summary>
    /// Constructeur d'une adresse au travers de ses valeurs
    /// </summary>
    /// <param name="adr">objet IAdresse</param>
    public Adresse(IAdresse adr)
        : this()
    {
        // This call copies the values as-is: they are not trimmed and a null is not replaced,
        // unlike with the individual setters.
        SetCompleteAdresse(adr);
    }

    /// <summary>
    /// Constructeur d'une adresse au travers de ses valeurs
    /// </summary>
    /// <param name="adr">objet ISimpleAdresse</param>
    /// <param name="pays">pays de l'adresse</param>
    public Adresse(ISimpleAdresse adr, string pays)
        : this()
    {
        SetCompleteAdresse(adr, pays);
    }

    /// <summary>
    /// Constructeur d'une adresse au travers de ses valeurs
    /// </summary>
    /// <param name="dest1">1ère ligne de l'adresse</param>
    /// <param name="dest2">2ème ligne de l'adresse</param>
    /// <param name="complAdr">3ème ligne de l'adresse</param>
    /// <param name="adrVoie">4ème ligne de l'adresse</param>
    /// <param name="distSpec">5ème ligne de l'adresse</param>
    /// <param name="cPostal">code postal</param>
    /// <param name="commune">commune</param>
    /// <param name="pays">pays</param>
    /// <param name="tel1">télephone 1</param>
    /// <param name="tel2">télephone 2</param>
    /// <param name="fax">fax</param>
    /// <param name="mail">courriel</param>
    /// <param name="nomContact">contact</param>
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
        // This constructor stores the arguments verbatim, with no trimming or null replacement.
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

    /// <inheritdoc />
    public string AdresseCompleteAvecPaysFormatted
    {
        get
        {
            var bld = new StringBuilder();

            // The country goes on its own line after the full address. If the address is empty,
            // the country alone is returned with no leading newline.
            bld.Append(AdresseCompleteFormatted);

            // A whitespace-only Pays is treated as absent.
            if (!string.IsNullOrWhiteSpace(Pays))
            {
                if (bld.Length > 0)
                {
                    bld.AppendLine();
                }

                bld.Append(Pays.Trim());
            }

            return bld.ToString();
        }
    }

    /// <inheritdoc />
    public string AdresseCompleteAvecPaysTelFaxFormatted
    {
        get
        {
            var bld = new StringBuilder();
            bld.Append(AdresseCompleteAvecPaysFormatted);

            // A phone/fax block is appended only when it is non-empty, so an address with no
            // numbers gets no trailing newline.
            if (!string.IsNullOrEmpty(TelephonesFaxFormatted))
            {
                if (bld.Length > 0)
                {
                    bld.AppendLine();
                }
                bld.Append(TelephonesFaxFormatted);
            }

            return bld.ToString();
        }
    }

    /// <inheritdoc />
    public string AdresseCompleteFormatted
    {
        get
        {
            var bld = new StringBuilder();

            // Each part is added only if it is not blank, and a newline is inserted only when
            // something precedes it. For example, with Destinataire2 blank, the output is
            // "Dest1\nVoie\n75001 Paris" with no empty line.
            if (!string.IsNullOrWhiteSpace(Destinataire1))
            {
                bld.Append(Destinataire1.Trim());
            }

            if (!string.IsNullOrWhiteSpace(Destinataire2))
            {
                if (bld.Length > 0)
                {
                    bld.AppendLine();
                }

                bld.Append(Destinataire2.Trim());
            }

            if (!string.IsNullOrWhiteSpace(AdresseSeuleFormatted))
            {
                if (bld.Length > 0)
                {
                    bld.AppendLine();
                }

                bld.Append(AdresseSeuleFormatted.Trim());
            }

            // CodePostalCommune is already trimmed. With CodePostal empty and Commune "Paris", it
            // yields "Paris" with no leading space.
            if (!string.IsNullOrWhiteSpace(CodePostalCommune))
            {
                if (bld.Length > 0)
                {
                    bld.AppendLine();
                }

                _ = bld.Append(CodePostalCommune.Trim());
            }

            return bld.ToString();
        }
    }

    /// <inheritdoc />
    public string AdresseCompleteTelFaxFormatted
    {
        get
        {
            var bld = new StringBuilder();
            bld.Append(AdresseCompleteFormatted);

            if (!string.IsNullOrEmpty(TelephonesFaxFormatted))
            {
                if (bld.Length > 0)
                {
                    bld.AppendLine();
                }
                bld.Append(TelephonesFaxFormatted);
            }

            return bld.ToString();
        }
    }

    /// <inheritdoc />
    public string AdresseSeuleFormatted
    {
        get
        {
            var bld = new StringBuilder();

            // This property holds only the street lines: complement, street and special
            // distribution, in that order, with blank ones skipped.
            if (!string.IsNullOrWhiteSpace(ComplementAdresse))
            {
                bld.Append(ComplementAdresse.Trim());
            }

            if (!string.IsNullOrWhiteSpace(AdresseVoie))
            {
                if (bld.Length > 0)
                {
                    bld.AppendLine();
                }

                bld.Append(AdresseVoie.Trim());
            }

            if (!string.IsNullOrWhiteSpace(DistributionSpeciale))
            {
                if (bld.Length > 0)
                {
                    bld.AppendLine();
                }

                bld.Append(DistributionSpeciale.Trim());
            }

            return bld.ToString();
        }
    }

    /// <inheritdoc/>
    public string AdresseVoie { get; private set; }

    /// <inheritdoc/>
    public string CodePostal { get; private set; }

    /// <inheritdoc />
    public string CodePostalCommune => $"{CodePostal} {Commune}".Trim();

    /// <inheritdoc/>
    public string Commune { get; private set; }

    /// <inheritdoc/>
    public string ComplementAdresse { get; private set; }

    /// <inheritdoc/>
    public string Destinataire1 { get; private set; }

    /// <inheritdoc/>
    public string Destinataire2 { get; private set; }

    /// <inheritdoc/>
    public string DistributionSpeciale { get; private set; }

    /// <inheritdoc/>
    public string Fax { get; private set; }

    /// <inheritdoc />
    public string FaxFormatted => FormatTelephone(Fax);

    /// <inheritdoc/>
    public string Mail { get; private set; }

    /// <inheritdoc/>
    public string NomContact { get; private set; }

    /// <inheritdoc/>
    public string Pays { get; private set; }

    /// <inheritdoc/>
    public string Telephone1 { get; private set; }

    /// <inheritdoc />
    public string Telephone1Formatted => FormatTelephone(Telephone1);

    /// <inheritdoc/>
    public string Telephone2 { get; private set; }

    /// <inheritdoc />
    public string Telephone2Formatted => FormatTelephone(Telephone2);

    /// <inheritdoc />
    public string TelephonesFaxFormatted
    {
        get
        {
            var bld = new StringBuilder();

            // Phones come first, then the fax on its own line. The fax line is prefixed "Fax : "
            // even when FaxFormatted leaves the number unchanged.
            if (!string.IsNullOrEmpty(TelephonesFormatted))
            {
                bld.Append(TelephonesFormatted);
            }

            if (!string.IsNullOrWhiteSpace(Fax))
            {
                if (bld.Length > 0)
                {
                    bld.AppendLine();
                }
                bld.Append("Fax : " + FaxFormatted);
            }

            return bld.ToString();
        }
    }

    /// <inheritdoc />
    public string TelephonesFormatted
    {
        get
        {
            var liste = new List<string>();

            if (!string.IsNullOrEmpty(Telephone1))
            {
                liste.Add(Telephone1Formatted);
            }

            if (!string.IsNullOrEmpty(Telephone2))
            {
                liste.Add(Telephone2Formatted);
            }

            // When there are zero numbers the result is empty. One number gives "Tel : a", and two
            // give "Tel : a  -  b" with two spaces on each side of the dash.
            if (liste.Count != 2)
            {
                return liste.Count == 1 ? "Tel : " + liste[0] : string.Empty;
            }

            return "Tel : " + liste[0] + "  -  " + liste[1];
        }
    }

    /// <inheritdoc />
    public bool CompareAdresse(IAdresse otherAdresse)
    {
        // Each field is upper-cased with the current culture and trimmed before comparison, so the
        // result can vary with the thread culture. Telephones, fax, mail and contact are not
        // compared.
        ArgumentNullException.ThrowIfNull(otherAdresse);

        // je compare chaque valeur
        if (Destinataire1.ToUpper(CultureInfo.CurrentCulture).Trim() != otherAdresse.Destinataire1.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }

        // The optional lines are coalesced to empty, so a null and an empty value compare equal.
        string dest2 = Destinataire2 ?? string.Empty;
        string otherDest2 = otherAdresse.Destinataire2 ?? string.Empty;
        if (dest2.ToUpper(CultureInfo.CurrentCulture).Trim() != otherDest2.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }

        string comp = ComplementAdresse ?? string.Empty;
        string otherComp = otherAdresse.ComplementAdresse ?? string.Empty;
        if (comp.ToUpper(CultureInfo.CurrentCulture).Trim() != otherComp.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }

        string adrVoie = AdresseVoie ?? string.Empty;
        string otherAdrVoie = otherAdresse.AdresseVoie ?? string.Empty;
        if (adrVoie.ToUpper(CultureInfo.CurrentCulture).Trim() != otherAdrVoie.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }

        string distSpec = DistributionSpeciale ?? string.Empty;
        string otherDistSpec = otherAdresse.DistributionSpeciale ?? string.Empty;
        if (distSpec.ToUpper(CultureInfo.CurrentCulture).Trim() != otherDistSpec.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }

        if (CodePostal.ToUpper(CultureInfo.CurrentCulture).Trim() != otherAdresse.CodePostal.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }

        // commune normalisée pour comparer, sinon on risque d'avoir des problèmes au niveau des - et des espaces
        if (NormalizeCommune(Commune).ToUpper(CultureInfo.CurrentCulture).Trim() != NormalizeCommune(otherAdresse.Commune).ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }

        if (Pays.ToUpper(CultureInfo.CurrentCulture).Trim() != otherAdresse.Pays.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Changer la valeur de l'adresse de voie
    /// </summary>
    /// <param name="adresVoie">adresse de voie</param>
    public void SetAdresseVoie(string adresVoie)
    {
        // All single-field setters trim the value and turn null or empty into string.Empty.
        AdresseVoie = string.IsNullOrEmpty(adresVoie) ? string.Empty : adresVoie.Trim();
    }

    /// <summary>
    /// Changer la valeur du code postal
    /// </summary>
    /// <param name="cPost">code postal</param>
    public void SetCodePostal(string cPost)
    {
        CodePostal = string.IsNullOrEmpty(cPost) ? string.Empty : cPost.Trim();
    }

    /// <summary>
    /// Changer la valeur de la commune
    /// </summary>
    /// <param name="com">commune</param>
    public void SetCommune(string com)
    {
        Commune = string.IsNullOrEmpty(com) ? string.Empty : com.Trim();
    }

    /// <summary>
    /// Changer la valeur du complément d'adresse
    /// </summary>
    /// <param name="complAdr">complément d'adresse</param>
    public void SetComplementAdresse(string complAdr)
    {
        ComplementAdresse = string.IsNullOrEmpty(complAdr) ? string.Empty : complAdr.Trim();
    }

    /// <summary>
    /// Changer toutes les valeurs d'Adresse par les valeurs de l'objet <see cref="IAdresse"/>.
    /// </summary>
    /// <param name="adr">objet <see cref="IAdresse"/>.</param>
    public void SetCompleteAdresse(IAdresse adr)
    {
        ArgumentNullException.ThrowIfNull(adr);

        // Every field is overwritten, including contact data, and values are copied without
        // trimming.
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
    /// Changer toutes les valeurs d'Adresse par les valeurs de l'objet <see cref="ISimpleAdresse"/>.
    /// </summary>
    /// <param name="adr">objet <see cref="ISimpleAdresse"/>.</param>
    /// <param name="pays">pays de l'adresse</param>
    public void SetCompleteAdresse(ISimpleAdresse adr, string pays)
    {
        ArgumentNullException.ThrowIfNull(adr);

        // A simple address has a single name line, which becomes Destinataire1.
        Destinataire1 = adr.NomComplet;

        // The simple source has no second recipient or complement, so these fields are cleared
        // rather than keeping old values.
        Destinataire2 = string.Empty;
        ComplementAdresse = string.Empty;

        // Adresse1 maps to the street line and Adresse2 to the special distribution line.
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
    /// Changer la valeur du destinaire1
    /// </summary>
    /// <param name="dest1">destinaire1</param>
    public void SetDestinataire1(string dest1)
    {
        Destinataire1 = string.IsNullOrEmpty(dest1) ? string.Empty : dest1.Trim();
    }

    /// <summary>
    /// Changer la valeur du destinaire2
    /// </summary>
    /// <param name="dest2">destinaire2</param>
    public void SetDestinataire2(string dest2)
    {
        Destinataire2 = string.IsNullOrEmpty(dest2) ? string.Empty : dest2.Trim();
    }

    /// <summary>
    /// Changer la valeur de la distribution spéciale d'adresse
    /// </summary>
    /// <param name="distSpec">distribution spéciale d'adresse</param>
    public void SetDistributionSpeciale(string distSpec)
    {
        DistributionSpeciale = string.IsNullOrEmpty(distSpec) ? string.Empty : distSpec.Trim();
    }

    /// <summary>
    /// Changer la valeur du fax
    /// </summary>
    /// <param name="fax">fax</param>
    public void SetFax(string fax)
    {
        Fax = string.IsNullOrEmpty(fax) ? string.Empty : fax.Trim();
    }

    /// <summary>
    /// Changer la valeur du courriel
    /// </summary>
    /// <param name="mail">courriel</param>
    public void SetMail(string mail)
    {
        Mail = string.IsNullOrEmpty(mail) ? string.Empty : mail.Trim();
    }

    /// <summary>
    /// Changer la valeur du contact
    /// </summary>
    /// <param name="nomContact">contact</param>
    public void SetNomContact(string nomContact)
    {
        NomContact = string.IsNullOrEmpty(nomContact) ? string.Empty : nomContact.Trim();
    }

    /// <summary>
    /// Changer la valeur du pays
    /// </summary>
    /// <param name="pays">pays</param>
    public void SetPays(string pays)
    {
        Pays = string.IsNullOrEmpty(pays) ? string.Empty : pays.Trim();
    }

    /// <summary>
    /// Changer la valeur du premier téléphone
    /// </summary>
    /// <param name="tel1">premier téléphone</param>
    public void SetTelephone1(string tel1)
    {
        Telephone1 = string.IsNullOrEmpty(tel1) ? string.Empty : tel1.Trim();
    }

    /// <summary>
    /// Changer la valeur du deuxième téléphone
    /// </summary>
    /// <param name="tel2">deuxième téléphone</param>
    public void SetTelephone2(string tel2)
    {
        Telephone2 = string.IsNullOrEmpty(tel2) ? string.Empty : tel2.Trim();
    }

    private static string FormatTelephone(string tel)
    {
        if (string.IsNullOrEmpty(tel))
        {
            return string.Empty;
        }

        // Dots are removed before the length check, so "01.23.45.67.89" and "0123456789" are both
        // treated as ten characters.
        string txt = tel.Trim().Replace(".", string.Empty);

        // Only ten-character values are regrouped in pairs, for example "0123456789" becomes
        // "01.23.45.67.89". Any other length returns the original input, untrimmed and with its
        // dots.
        return txt.Length != 10 ? tel : txt[..2] + "." + txt.Substring(2, 2) + "." + txt.Substring(4, 2) + "." + txt.Substring(6, 2) + "." + txt.Substring(8, 2);
    }

    private static string NormalizeCommune(string commune)
    {
       // Only hyphens are replaced. Case is handled by the caller, and other punctuation is kept.
       return commune.Replace("-", " ");
    }
}
