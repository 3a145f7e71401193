namespace GallaTor.Domain;

/// <summary>
/// Lignes postales d'une adresse, sans moyens de contact.
/// </summary>
public interface IBaseAdresse
{
    string Destinataire1 { get; }
    string Destinataire2 { get; }
    string ComplementAdresse { get; }
    string AdresseVoie { get; }
    string DistributionSpeciale { get; }
    string CodePostal { get; }
    string Commune { get; }
    string Pays { get; }
}

/// <summary>
/// Adresse complète : lignes postales, moyens de contact et leurs versions formatées.
/// </summary>
public interface IAdresse : IBaseAdresse
{
    string? Telephone1 { get; }
    string? Telephone2 { get; }
    string Fax { get; }
    string Mail { get; }
    string NomContact { get; }

    /// <summary>
    /// Adresse complète suivie du pays.
    /// </summary>
    string AdresseCompleteAvecPaysFormatted { get; }

    /// <summary>
    /// Adresse complète suivie du pays, des téléphones et du fax.
    /// </summary>
    string AdresseCompleteAvecPaysTelFaxFormatted { get; }

    /// <summary>
    /// Destinataires, lignes de voie, code postal et commune, une partie par ligne.
    /// </summary>
    string AdresseCompleteFormatted { get; }

    /// <summary>
    /// Adresse complète suivie des téléphones et du fax.
    /// </summary>
    string AdresseCompleteTelFaxFormatted { get; }

    /// <summary>
    /// Complément, voie et distribution spéciale, une partie par ligne.
    /// </summary>
    string AdresseSeuleFormatted { get; }

    /// <summary>
    /// Code postal et commune sur une ligne.
    /// </summary>
    string CodePostalCommune { get; }

    string FaxFormatted { get; }
    string Telephone1Formatted { get; }
    string Telephone2Formatted { get; }

    /// <summary>
    /// Ligne « Tel : » suivie de la ligne « Fax : », chacune seulement si elle a une valeur.
    /// </summary>
    string TelephonesFaxFormatted { get; }

    /// <summary>
    /// « Tel : a » ou « Tel : a  -  b », vide sans téléphone.
    /// </summary>
    string TelephonesFormatted { get; }

    /// <summary>
    /// Compare les lignes postales et le pays, sans tenir compte de la casse, des espaces autour ni
    /// des tirets de la commune.
    /// </summary>
    bool CompareAdresse(IAdresse otherAdresse);
}

/// <summary>
/// Adresse simple d'un contact : civilité, nom, deux lignes et moyens de contact.
/// </summary>
public interface ISimpleAdresse
{
    string Civilite { get; }
    string Nom { get; }
    string NomComplet { get; }
    string Adresse1 { get; }
    string? Adresse2 { get; }
    string CodePostal { get; }
    string Commune { get; }
    string? Telephone1 { get; }
    string? Telephone2 { get; }
    string? Fax { get; }
    string Mail { get; }
    string NomContact { get; }
}
