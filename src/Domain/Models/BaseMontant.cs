namespace GallaTor.Domain.Models;

/// <summary>
/// Implements a base financial amount composed of excluding tax, tax, and including tax values.
/// </summary>
/// <typeparam name="TSelf">The concrete amount type.</typeparam>
public abstract class BaseMontant<TSelf> : IEquatable<TSelf>, IBaseMontant
    where TSelf : BaseMontant<TSelf>
{
    /// <summary>
    /// Gets a value indicating whether the sum of all monetary fields is zero.
    /// </summary>
    public bool IsEmpty
    {
        // Tests the sum, not each field, so opposing values such as HT 10, Tva -10, Ttc 0 also
        // report empty.
        get => this.HT + this.Tva + this.Ttc == 0;
    }

    /// <summary>
    /// Gets the value excluding tax.
    /// </summary>
    public decimal HT { get; private set; }

    /// <summary>
    /// Gets the tax value.
    /// </summary>
    public decimal Tva { get; private set; }

    /// <summary>
    /// Gets the value including tax.
    /// </summary>
    public decimal Ttc { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseMontant{TSelf}"/> class.
    /// </summary>
    protected BaseMontant()
        : this(0, 0, 0)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseMontant{TSelf}"/> class.
    /// </summary>
    /// <param name="ht">The value excluding tax.</param>
    protected BaseMontant(decimal ht)
        : this(ht, 0, 0)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseMontant{TSelf}"/> class.
    /// </summary>
    /// <param name="ht">The value excluding tax.</param>
    /// <param name="tva">The tax value.</param>
    /// <param name="ttc">The value including tax.</param>
    protected BaseMontant(decimal ht, decimal tva, decimal ttc)
    {
        this.HT = ht;
        this.Tva = tva;
        this.Ttc = ttc;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseMontant{TSelf}"/> class from another amount.
    /// </summary>
    /// <param name="montant">The source amount.</param>
    protected BaseMontant(IBaseMontant montant)
    {
        ArgumentNullException.ThrowIfNull(montant);
        this.HT = montant.HT;
        this.Tva = montant.Tva;
        this.Ttc = montant.Ttc;
    }

    /// <summary>
    /// Defines the equality operator.
    /// </summary>
    /// <param name="left">The left amount.</param>
    /// <param name="right">The right amount.</param>
    /// <returns>True when both amounts are equal.</returns>
    public static bool operator ==(BaseMontant<TSelf>? left, BaseMontant<TSelf>? right)
    {
        if (left is null)
        {
            return right is null;
        }

        // The object overload is used so that a right operand which is not a TSelf, or is null,
        // compares as unequal.
        return left.Equals((object?)right);
    }

    /// <summary>
    /// Defines the inequality operator.
    /// </summary>
    /// <param name="left">The left amount.</param>
    /// <param name="right">The right amount.</param>
    /// <returns>True when both amounts are different.</returns>
    public static bool operator !=(BaseMontant<TSelf>? left, BaseMontant<TSelf>? right)
    {
        return !(left == right);
    }

    /// <summary>
    /// Increments corresponding monetary fields with a specified amount.
    /// </summary>
    /// <param name="montant">The amount to add.</param>
    public virtual void Add(IBaseMontant montant)
    {
        ArgumentNullException.ThrowIfNull(montant);
        // Each field is added separately and none is recomputed, so an amount stays consistent
        // only if both operands were.
        this.HT += montant.HT;
        this.Tva += montant.Tva;
        this.Ttc += montant.Ttc;
    }

    /// <summary>
    /// Decrements corresponding monetary fields with a specified amount.
    /// </summary>
    /// <param name="montant">The amount to subtract.</param>
    public virtual void Subtract(IBaseMontant montant)
    {
        ArgumentNullException.ThrowIfNull(montant);
        this.HT -= montant.HT;
        this.Tva -= montant.Tva;
        this.Ttc -= montant.Ttc;
    }

    /// <summary>
    /// Updates tax-related fields from the HT value and tax rate.
    /// </summary>
    /// <param name="txTva">The tax rate.</param>
    public virtual void AppliqueTva(decimal txTva)
    {
        // The rate is a fraction, not a percentage: HT 100 with rate 0.2 gives Tva 20 and Ttc 120.
        // No rounding is applied, so the tax keeps every decimal place of the product.
        this.Tva = this.HT * txTva;
        // Ttc is always recomputed from HT here, so any previous Tva or Ttc values are discarded.
        this.Ttc = this.HT + this.Tva;
    }

    /// <summary>
    /// Determines whether this amount is equal to another typed amount.
    /// </summary>
    /// <param name="other">The other amount.</param>
    /// <returns>True when all monetary fields are equal.</returns>
    public bool Equals(TSelf? other)
    {
        return other is not null && this.HT == other.HT && this.Tva == other.Tva && this.Ttc == other.Ttc;
    }

    /// <summary>
    /// Determines whether this amount is equal to another amount object.
    /// </summary>
    /// <param name="obj">The other amount object.</param>
    /// <returns>True when all monetary fields are equal.</returns>
    public override bool Equals(object? obj)
    {
        // An object of any other type, including a different BaseMontant subtype with the same
        // values, converts to null and is not equal.
        return this.Equals(obj as TSelf);
    }

    /// <summary>
    /// Get the Hashcode of the current amount.
    /// </summary>
    /// <returns>Returns the Hashcode of the current amount.</returns>
    public override int GetHashCode()
    {
        // XOR of the three hashes is order-insensitive, so amounts whose fields are permuted share
        // a hash code; equality still tells them apart.
        return this.HT.GetHashCode() ^ this.Tva.GetHashCode() ^ this.Ttc.GetHashCode();
    }

    /// <summary>
    /// Get a human readable string representation of the current amount.
    /// </summary>
    /// <returns>Returns a human readable string representation of the current amount.</returns>
    public override string ToString()
    {
        // Numbers use the current culture's decimal separator.
        return $"{this.HT} HT, {this.Tva} TVA, {this.Ttc} TTC";
    }
}
