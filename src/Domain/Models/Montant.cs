namespace GallaTor.Domain.Models;

/// <summary>
/// Implements a standard financial amount composed of excluding tax, tax, and including tax values.
/// </summary>
public sealed class Montant : BaseMontant<Montant>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Montant"/> class.
    /// </summary>
    public Montant()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Montant"/> class.
    /// </summary>
    /// <param name="ht">The value excluding tax.</param>
    public Montant(decimal ht)
        : base(ht)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Montant"/> class.
    /// </summary>
    /// <param name="ht">The value excluding tax.</param>
    /// <param name="tva">The tax value.</param>
    /// <param name="ttc">The value including tax.</param>
    public Montant(decimal ht, decimal tva, decimal ttc)
        : base(ht, tva, ttc)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Montant"/> class from another amount.
    /// </summary>
    /// <param name="montant">The source amount.</param>
    public Montant(IBaseMontant montant)
        : base(montant)
    {
    }

    /// <summary>
    /// Defines the + operator.
    /// </summary>
    /// <param name="left">The left amount.</param>
    /// <param name="right">The right amount.</param>
    /// <returns><see cref="Montant"/></returns>
    public static Montant operator +(Montant left, Montant right)
    {
        // The left operand is copied first so that neither operand is modified; the result is a
        // new instance.
        Montant montant = new Montant(left);
        // A null right operand throws ArgumentNullException from Add; a null left operand throws
        // from the copying constructor.
        montant.Add(right);
        return montant;
    }

    /// <summary>
    /// Defines the - operator.
    /// </summary>
    /// <param name="left">The left amount.</param>
    /// <param name="right">The right amount.</param>
    /// <returns><see cref="Montant"/></returns>
    public static Montant operator -(Montant left, Montant right)
    {
        // As with addition, the result is a new amount whose fields are each subtracted
        // separately, leaving both operands unchanged.
        Montant montant = new Montant(left);
        montant.Subtract(right);
        return montant;
    }
}
