/// <summary>
/// Zero reads the curve value as it is; Integral scales it so the sampled blocks add up to a total.
/// </summary>
public enum CurveIntegralType
{
    Zero,
    Integral
}
