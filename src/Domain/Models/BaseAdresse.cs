using System.Globalization;
using System.Text;

namespace GallaTor.Domain.Models;

/// <summary>
/// Implements a base address model with normalized fields for recipients, address lines, and postal details.
/// </summary>
public class BaseAdresse : IBaseAdresse
{
    /// <summary>
    /// Access the land address complement line 1.
    /// </summary>
    public string AdresseVoie { get; private set; }

    /// <summary>
    /// Access the postal code.
    /// </summary>
    public string CodePostal { get; private set; }

    /// <summary>
    /// Gets the postal code followed by the municipality.
    /// </summary>
    public string CodePostalCommune
    {
        // Trim removes the separator space when either part is empty, so a postal code with no
        // commune yields just the code, and both empty yield an empty string rather than a single
        // space.
        get => (this.CodePostal + " " + Commune).Trim();
    }

    /// <summary>
    /// Access the municipality.
    /// </summary>
    public string Commune { get; private set; }

    /// <summary>
    /// Access the land address complement line 2.
    /// </summary>
    public string ComplementAdresse { get; private set; }

    /// <summary>
    /// Access the destinataire line 1.
    /// </summary>
    public string Destinataire1 { get; private set; }

    /// <summary>
    /// Access the destinataire line 2.
    /// </summary>
    public string Destinataire2 { get; private set; }

    /// <summary>
    /// Access the special distribution.
    /// </summary>
    public string DistributionSpeciale { get; private set; }

    /// <summary>
    /// Access the country.
    /// </summary>
    public string Pays { get; private set; }

    /// <summary>
    /// Gets the formatted canonical address with country included.
    /// </summary>
    public string AdresseCompleteAvecPaysFormatted
    {
        get
        {
            StringBuilder str = new StringBuilder();
            str.Append(this.AdresseCompleteFormatted);
            if (string.IsNullOrWhiteSpace(this.Pays) == false)
            {
                // The separator is added only when something precedes the country, so an address
                // holding only Pays formats as the bare country with no leading newline.
                if (str.Length > 0)
                {
                    str.AppendLine();
                }
                str.Append(this.Pays.Trim());
            }
            return str.ToString();
        }
    }

    /// <summary>
    /// Gets the formatted destinataires and canonical address without country.
    /// </summary>
    public string AdresseCompleteFormatted
    {
        get
        {
            StringBuilder str = new StringBuilder();
            // Each line is added only when it has visible text, and a newline is inserted only
            // between two non-empty lines, so blank fields never leave empty lines or a trailing
            // newline.
            if (string.IsNullOrWhiteSpace(this.Destinataire1) == false)
            {
                _ = str.Append(this.Destinataire1.Trim());
            }
            if (string.IsNullOrWhiteSpace(this.Destinataire2) == false)
            {
                if (str.Length > 0)
                {
                    str.AppendLine();
                }
                _ = str.Append(this.Destinataire2.Trim());
            }
            // AdresseSeuleFormatted is rebuilt on each read, and can itself hold several lines; it
            // is appended as one block after the recipients.
            if (string.IsNullOrWhiteSpace(this.AdresseSeuleFormatted) == false)
            {
                if (str.Length > 0)
                {
                    str.AppendLine();
                }
                _ = str.Append(this.AdresseSeuleFormatted.Trim());
            }
            // CodePostalCommune is already trimmed, so this check is false only when both the
            // postal code and the commune are blank.
            if (string.IsNullOrWhiteSpace(this.CodePostalCommune) == false)
            {
                if (str.Length > 0)
                {
                    str.AppendLine();
                }
                _ = str.Append(this.CodePostalCommune.Trim());
            }
            return str.ToString();
        }
    }

    /// <summary>
    /// Gets the formatted canonical address without destinataires.
    /// </summary>
    public string AdresseSeuleFormatted
    {
        get
        {
            StringBuilder str = new StringBuilder();
            // Output order is complement, street, special distribution, one per line; reordering
            // these blocks changes the printed layout of every formatted address.
            if (string.IsNullOrWhiteSpace(this.ComplementAdresse) == false)
            {
                _ = str.Append(this.ComplementAdresse.Trim());
            }
            if (string.IsNullOrWhiteSpace(this.AdresseVoie) == false)
            {
                if (str.Length > 0)
                {
                    str.AppendLine();
                }
                _ = str.Append(this.AdresseVoie.Trim());
            }
            if (string.IsNullOrWhiteSpace(this.DistributionSpeciale) == false)
            {
                if (str.Length > 0)
                {
                    str.AppendLine();
                }
                _ = str.Append(this.DistributionSpeciale.Trim());
            }
            return str.ToString();
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseAdresse"/> class.
    /// </summary>
    public BaseAdresse()
    {
        // Every field starts as an empty string so the formatting and comparison members can read
        // them without null checks.
        this.Destinataire1 = string.Empty;
        this.Destinataire2 = string.Empty;
        this.ComplementAdresse = string.Empty;
        this.AdresseVoie = string.Empty;
        this.DistributionSpeciale = string.Empty;
        this.CodePostal = string.Empty;
        this.Commune = string.Empty;
        this.Pays = string.Empty;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseAdresse"/> class from an address projection.
    /// </summary>
    /// <param name="adr">The source address.</param>
    public BaseAdresse(IAdresse adr)
        : this()
    {
        ArgumentNullException.ThrowIfNull(adr);
        this.SetCompleteAdresse(adr);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseAdresse"/> class from a simple address and country.
    /// </summary>
    /// <param name="adr">The source address.</param>
    /// <param name="pays">The country value.</param>
    public BaseAdresse(ISimpleAdresse adr, string pays)
        : this()
    {
        ArgumentNullException.ThrowIfNull(adr);
        this.SetCompleteAdresse(adr, pays);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseAdresse"/> class with explicit fields.
    /// </summary>
    /// <param name="dest1">The destinataire line 1.</param>
    /// <param name="dest2">The destinataire line 2.</param>
    /// <param name="complAdr">The address complement line 2.</param>
    /// <param name="adrVoie">The address complement line 1.</param>
    /// <param name="distSpec">The special distribution.</param>
    /// <param name="cPostal">The postal code.</param>
    /// <param name="commune">The municipality.</param>
    /// <param name="pays">The country.</param>
    public BaseAdresse(string dest1, string dest2, string complAdr, string adrVoie, string distSpec, string cPostal, string commune, string pays)
    {
        // Unlike the Set methods, this constructor stores values as given, without trimming or
        // turning null into empty.
        this.Destinataire1 = dest1;
        this.Destinataire2 = dest2;
        this.ComplementAdresse = complAdr;
        this.AdresseVoie = adrVoie;
        this.DistributionSpeciale = distSpec;
        this.CodePostal = cPostal;
        this.Commune = commune;
        this.Pays = pays;
    }

    /// <summary>
    /// Compares another address field by field, ignoring case and surrounding spaces.
    /// </summary>
    /// <param name="otherAdresse">The other address to compare.</param>
    /// <returns>True when all normalized address fields are equal.</returns>
    public bool CompareAdresse(IBaseAdresse otherAdresse)
    {
        ArgumentNullException.ThrowIfNull(otherAdresse);
        // Destinataire1 is treated as mandatory: it is not null-coalesced, so a null on either
        // side throws NullReferenceException instead of comparing as empty.
        if (this.Destinataire1.ToUpper(CultureInfo.CurrentCulture).Trim() != otherAdresse.Destinataire1.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }
        // Optional lines are coalesced to empty so that a null on one side and an empty or blank
        // value on the other count as equal.
        var dest2 = this.Destinataire2 ?? string.Empty;
        var otherDest2 = otherAdresse.Destinataire2 ?? string.Empty;
        if (dest2.ToUpper(CultureInfo.CurrentCulture).Trim() != otherDest2.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }
        var complAdr = this.ComplementAdresse ?? string.Empty;
        var otherComplAdr = otherAdresse.ComplementAdresse ?? string.Empty;
        if (complAdr.ToUpper(CultureInfo.CurrentCulture).Trim() != otherComplAdr.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }
        var adrVoie = this.AdresseVoie ?? string.Empty;
        var otherAdrVoie = otherAdresse.AdresseVoie ?? string.Empty;
        if (adrVoie.ToUpper(CultureInfo.CurrentCulture).Trim() != otherAdrVoie.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }
        var distSpec = this.DistributionSpeciale ?? string.Empty;
        var otherDistSpec = otherAdresse.DistributionSpeciale ?? string.Empty;
        if (distSpec.ToUpper(CultureInfo.CurrentCulture).Trim() != otherDistSpec.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }
        // For postal code, simulate case insensitive comparison ignoring surrounding spaces
        if (this.CodePostal.ToUpper(CultureInfo.CurrentCulture).Trim() != otherAdresse.CodePostal.ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }
        // For commune, simulate case insensitive comparison treating hyphens as spaces
        if (BaseAdresse.NormalizeCommune(this.Commune).ToUpper(CultureInfo.CurrentCulture).Trim() != BaseAdresse.NormalizeCommune(otherAdresse.Commune).ToUpper(CultureInfo.CurrentCulture).Trim())
        {
            return false;
        }
        // Pays is dereferenced without a null fallback, so both addresses must hold a non-null
        // country, as the parameterless constructor and SetPays guarantee.
        return this.Pays.ToUpper(CultureInfo.CurrentCulture).Trim() == otherAdresse.Pays.ToUpper(CultureInfo.CurrentCulture).Trim();
    }

    /// <summary>
    /// Replace the address complement line 1 value.
    /// </summary>
    /// <param name="adresVoie">The new address complement line 1 value.</param>
    public void SetAdresseVoie(string adresVoie)
    {
        // Null or empty input becomes an empty string and other values are trimmed, keeping the
        // field non-null for formatting and comparison.
        this.AdresseVoie = string.IsNullOrEmpty(adresVoie) ? string.Empty : adresVoie.Trim();
    }

    /// <summary>
    /// Replace the 'code postal' field value.
    /// </summary>
    /// <param name="cPost">The new 'code postal' field value.</param>
    public void SetCodePostal(string cPost)
    {
        this.CodePostal = string.IsNullOrEmpty(cPost) ? string.Empty : cPost.Trim();
    }

    /// <summary>
    /// Replace the commune value.
    /// </summary>
    /// <param name="com">The new commune value.</param>
    public void SetCommune(string com)
    {
        this.Commune = string.IsNullOrEmpty(com) ? string.Empty : com.Trim();
    }

    /// <summary>
    /// Replace the complement address value.
    /// </summary>
    /// <param name="complAdr">The new complement address value.</param>
    public void SetComplementAdresse(string complAdr)
    {
        this.ComplementAdresse = string.IsNullOrEmpty(complAdr) ? string.Empty : complAdr.Trim();
    }

    /// <summary>
    /// Replace all address fields from another address value.
    /// </summary>
    /// <param name="adr">The source address.</param>
    public void SetCompleteAdresse(IBaseAdresse adr)
    {
        ArgumentNullException.ThrowIfNull(adr);
        // Values are copied untrimmed and may be null, unlike the single-field setters which trim
        // and turn null into empty.
        this.Destinataire1 = adr.Destinataire1;
        this.Destinataire2 = adr.Destinataire2;
        this.ComplementAdresse = adr.ComplementAdresse;
        this.AdresseVoie = adr.AdresseVoie;
        this.DistributionSpeciale = adr.DistributionSpeciale;
        this.CodePostal = adr.CodePostal;
        this.Commune = adr.Commune;
        this.Pays = adr.Pays;
    }

    /// <summary>
    /// Replace address fields from a compact address projection and country.
    /// </summary>
    /// <param name="adr">The source address.</param>
    /// <param name="pays">The country value.</param>
    public void SetCompleteAdresse(ISimpleAdresse adr, string pays)
    {
        ArgumentNullException.ThrowIfNull(adr);
        // A simple address maps its full name to the first recipient line, Adresse1 to the street
        // line and Adresse2 to special distribution; the second recipient and complement lines are
        // cleared.
        this.Destinataire1 = adr.NomComplet;
        this.Destinataire2 = string.Empty;
        this.ComplementAdresse = string.Empty;
        this.AdresseVoie = adr.Adresse1;
        this.DistributionSpeciale = adr.Adresse2;
        this.CodePostal = adr.CodePostal;
        this.Commune = adr.Commune;
        this.Pays = pays;
    }

    /// <summary>
    /// Replace the 'destinataire' line1 value.
    /// </summary>
    /// <param name="dest1">The new 'destinataire' line1 value.</param>
    public void SetDestinataire1(string dest1)
    {
        this.Destinataire1 = string.IsNullOrEmpty(dest1) ? string.Empty : dest1.Trim();
    }

    /// <summary>
    /// Replace the 'destinataire' line2 value.
    /// </summary>
    /// <param name="dest2">The new 'destinataire' line2 value.</param>
    public void SetDestinataire2(string dest2)
    {
        this.Destinataire2 = string.IsNullOrEmpty(dest2) ? string.Empty : dest2.Trim();
    }

    /// <summary>
    /// Replace the 'distribution spéciale' value.
    /// </summary>
    /// <param name="distSpec">The new 'distribution spéciale' value.</param>
    public void SetDistributionSpeciale(string distSpec)
    {
        this.DistributionSpeciale = string.IsNullOrEmpty(distSpec) ? string.Empty : distSpec.Trim();
    }

    /// <summary>
    /// Replace the pays value.
    /// </summary>
    /// <param name="pays">The new pays value.</param>
    public void SetPays(string pays)
    {
        this.Pays = string.IsNullOrEmpty(pays) ? string.Empty : pays.Trim();
    }

    private static string NormalizeCommune(string commune)
    {
        // Only the hyphen is rewritten; case and surrounding spaces are handled by the caller.
        return commune.Replace("-", " ");
    }
}
