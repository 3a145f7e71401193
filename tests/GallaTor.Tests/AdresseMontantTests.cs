/*
 * Checks that the address types on the model side and the entity side format their lines the same
 * way, compare on normalized text and copy from one another. It also checks that amounts keep
 * their excl.-tax, VAT and incl.-tax parts consistent. Each test builds model and entity objects
 * from matching arguments and asserts the exact multi-line strings, with the expected lines joined
 * through the Lines helper.
 */
using GallaTor.Domain;
using GallaTor.Domain.Models;
using Entities = GallaTor.Domain.Entities;

namespace GallaTor.Tests;

public class AdresseMontantTests
{
    /// <summary>
    /// Joins the expected lines with Environment.NewLine, so the assertions only pass if the
    /// formatters use the same separator on the running platform.
    /// </summary>
    private static string Lines(params string[] lines) => string.Join(Environment.NewLine, lines);

    #region Adresses
    [Fact]
    public void Simple_addresses_format_and_become_addresses_with_the_default_country()
    {
        // The blank second address line is left out of the output. A ten-digit phone is grouped in
        // dotted pairs, while one already dotted is kept as given. The empty fax still produces a
        // bare "Fax : " line in this property.
        var models = new SimpleAdresse("M.", "Dupont", "1 rue X", " ", "75001", "Paris", "0123456789", "06.11.22.33.44", "", "j@x.fr", "Jean");
        var entities = new Entities.SimpleAdresse("M.", "Dupont", "1 rue X", " ", "75001", "Paris", "0123456789", "06.11.22.33.44", "", "j@x.fr", "Jean");
        string telFax = Lines("M. Dupont", "1 rue X", "75001 Paris", "Tel : 01.23.45.67.89  -  06.11.22.33.44", "Fax : ");
        Assert.Equal(telFax, models.AdresseCompleteTelFaxFormatted);
        Assert.Equal(telFax, entities.AdresseCompleteTelFaxFormatted);

        // With no argument, ToAdresse fills in a default country, which the model side writes in
        // capitals and the entity side in mixed case. Passing a country uses it as given, on both
        // sides.
        IAdresse fromModels = models.ToAdresse(), fromEntities = entities.ToAdresse();
        Assert.Equal(Lines("M. Dupont", "1 rue X", "75001 Paris", "FRANCE", "Tel : 01.23.45.67.89  -  06.11.22.33.44"), fromModels.AdresseCompleteAvecPaysTelFaxFormatted);
        Assert.Equal(Lines("M. Dupont", "1 rue X", "75001 Paris", "France"), fromEntities.AdresseCompleteAvecPaysFormatted);
        Assert.Equal(("Italia", "Italia"), (models.ToAdresse("Italia").Pays, entities.ToAdresse("Italia").Pays));
    }

    [Fact]
    public void Addresses_skip_blank_parts_and_format_phones()
    {
        // Blank and empty name lines are dropped. A second phone that already holds a prefix and
        // spaces is kept as typed, and two phones are joined by a spaced dash.
        var models = new Adresse("ACME", " ", "", "1 rue X", "BP 12", "75001", "Paris", "France", "0123456789", "+33 1 23", "01.23.45.67.00", "", "");
        Assert.Equal(Lines("ACME", "1 rue X", "BP 12", "75001 Paris"), models.AdresseCompleteFormatted);
        Assert.Equal(Lines("Tel : 01.23.45.67.89  -  +33 1 23", "Fax : 01.23.45.67.00"), models.TelephonesFaxFormatted);

        var entities = new Entities.Adresse(models);
        // With a null second phone and a blank fax, this property keeps only the first phone and
        // writes no Fax line at all.
        entities.SetTelephone2(null!);
        entities.SetFax(" ");
        Assert.Equal(Lines("ACME", "1 rue X", "BP 12", "75001 Paris", "France", "Tel : 01.23.45.67.89"), entities.AdresseCompleteAvecPaysTelFaxFormatted);

        var baseAdresse = new BaseAdresse(models);
        Assert.Equal(Lines("ACME", "1 rue X", "BP 12", "75001 Paris", "France"), baseAdresse.AdresseCompleteAvecPaysFormatted);
    }

    /// <summary>
    /// Addresses compare equal despite differences in case, in leading and trailing spaces, and a
    /// hyphen versus a space in the commune. A different postal code makes them unequal. Phones are
    /// not compared, since the entity holding a phone still matches. Comparison works in both
    /// directions and through BaseAdresse.
    /// </summary>
    [Fact]
    public void Comparison_ignores_case_outer_spaces_and_commune_hyphens_only()
    {
        var adresse = new Adresse("ACME", "", "", "1 rue X", "", "93200", "Saint-Denis", "France", "", "", "", "", "");
        var same = new Entities.Adresse("acme ", "", "", " 1 RUE X", "", "93200", "SAINT DENIS", "FRANCE", "01", "", "", "", "");
        var otherCp = new Adresse("ACME", "", "", "1 rue X", "", "93210", "Saint-Denis", "France", "", "", "", "", "");
        Assert.True(adresse.CompareAdresse(same));
        Assert.True(same.CompareAdresse(adresse));
        Assert.False(adresse.CompareAdresse(otherCp));
        Assert.True(new BaseAdresse(same).CompareAdresse(adresse));
        Assert.False(new BaseAdresse(otherCp).CompareAdresse(adresse));

        var simple = new SimpleAdresse("M", "Dupont", "1 rue X", "", "93200", "Saint-Denis", "", "", "", "", "");
        // Civility spellings that differ here still compare equal, and a null second line equals
        // an empty one, while the postal code still decides.
        Assert.True(simple.CompareAdresse(new Entities.SimpleAdresse("mr.", "dupont ", "1 RUE X", "", "93200", "saint denis", "01", "", "", "", "") { Civilite = "Mr" }));
        Assert.False(simple.CompareAdresse(new SimpleAdresse("M", "Dupont", "1 rue X", "", "93210", "Saint-Denis", "", "", "", "", "")));
        Assert.True(simple.CompareAdresse(new SimpleAdresse("M", "Dupont", "1 rue X", null, "93200", "Saint-Denis", "", "", "", "", "")));
    }

    [Fact]
    public void Complete_address_is_set_from_each_kind()
    {
        // Copying a simple address into a full one joins civility and name in the first recipient
        // line and leaves the complement empty. It moves the second address line to the special
        // distribution field and takes the country from the argument.
        var simple = new SimpleAdresse("Mme", "Martin", "2 av Y", "Bât B", "69001", "Lyon", "0401020304", "", "", "m@x.fr", "Anne");
        var adresse = new Adresse();
        adresse.SetCompleteAdresse(simple, "France");
        Assert.Equal(("Mme Martin", "", "2 av Y", "Bât B", "France", "m@x.fr"), (adresse.Destinataire1, adresse.ComplementAdresse, adresse.AdresseVoie, adresse.DistributionSpeciale, adresse.Pays, adresse.Mail));

        var copy = new Entities.Adresse();
        // The copy compares equal to its source and formats the first phone in dotted pairs.
        copy.SetCompleteAdresse(adresse);
        Assert.True(copy.CompareAdresse(adresse));
        Assert.Equal("04.01.02.03.04", copy.Telephone1Formatted);

        var simpleCopy = new Entities.SimpleAdresse();
        simpleCopy.SetCompleteAdresse(simple);
        Assert.Equal(("Mme Martin", "69001 Lyon", "Anne"), (simpleCopy.NomComplet, simpleCopy.CodePostalCommuneComplet, simpleCopy.NomContact));

        var baseAdresse = new BaseAdresse();
        baseAdresse.SetCompleteAdresse(simple, "France");
        Assert.Equal(Lines("Mme Martin", "2 av Y", "Bât B", "69001 Lyon", "France"), baseAdresse.AdresseCompleteAvecPaysFormatted);
    }
    #endregion

    #region Montants
    [Fact]
    public void Amounts_add_subtract_apply_vat_and_compare()
    {
        // AppliqueTva multiplies the excl.-tax part by the rate for the VAT and adds the two for
        // the total: 100 × 0.2 = 20, giving a total of 120.
        var montant = new Montant(100);
        montant.AppliqueTva(0.2m);
        Assert.Equal((100m, 20m, 120m), (montant.HT, montant.Tva, montant.Ttc));

        // Addition and subtraction work part by part. (100, 20, 120) + (10, 2, 12) gives (110, 22,
        // 132), and subtracting the same amount brings back the original.
        Montant sum = montant + new Montant(10, 2, 12);
        Assert.Equal(new Montant(110, 22, 132), sum);
        Assert.True(sum - new Montant(10, 2, 12) == montant);
        // A one-argument amount has zero VAT and zero total. Equality checks all three parts, so a
        // total off by one makes two amounts unequal, and comparing with null is false.
        Assert.Equal(new Montant(100), new Montant(100, 0, 0));
        Assert.True(montant != new Montant(100, 20, 121));
        Assert.False(new Montant(100) == null);

        Assert.True(new Montant().IsEmpty);
        Assert.False(montant.IsEmpty);
    }
    #endregion
}
