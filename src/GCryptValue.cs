/// <summary>
/// A value kept as it is; the scrambling against memory editors is left out.
/// </summary>
public class GCryptValue<T>
{
	public T value;

	public GCryptValue()
	{
	}

	public GCryptValue(T value)
	{
		this.value = value;
	}
}
