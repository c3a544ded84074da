/*
 * Serializes a fixed block of eighteen signed 16-bit counters, one per field, for transfer through
 * the IMessage framework. Save, Load and GetLength each list the same fields in the same sequence,
 * from yellow to cupcake. The wire carries no field names or tags, so a value's position in that
 * sequence is the only thing tying it to its field. With the sub-message flag clear, a big-endian
 * identifier comes before the counters, and Load throws RENVIVIAException if it does not match.
 */
using System.IO;
using System.Net;
using RENVIVIA;
using RENVIVIA.Translator;

public sealed class RENVIVIAInGameStat : IMessage
{
	public const int nMsgID = 213378554;

	private bool bSubMessageFlag;

	/// <summary>
	/// Each counter is a short, so it holds values from -32768 to 32767, and the caller must narrow
	/// any wider value before storing it here.
	/// </summary>
	public short yellow;

	public short brown;

	public short green;

	public short blue;

	public short white;

	public short pink;

	public short red;

	public short stripe;

	public short flower;

	public short rainbow;

	public short stripexstripe;

	public short flowerxflower;

	public short rainbowxrainbow;

	public short stripexflower;

	public short stripexrainbow;

	public short flowerxrainbow;

	public short jelly;

	public short cupcake;

	public RENVIVIAInGameStat()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	/// <summary>
	/// Adds one short length per field to the optional header. A new field needs a line here as
	/// well as in Save and Load, or the reported size will not match the bytes written.
	/// </summary>
	public override int GetLength()
	{
		int num = 0;
		if (!bSubMessageFlag)
		{
			num += Serializer.GetIntLength(nMsgID);
		}
		num += Serializer.GetShortLength(yellow);
		num += Serializer.GetShortLength(brown);
		num += Serializer.GetShortLength(green);
		num += Serializer.GetShortLength(blue);
		num += Serializer.GetShortLength(white);
		num += Serializer.GetShortLength(pink);
		num += Serializer.GetShortLength(red);
		num += Serializer.GetShortLength(stripe);
		num += Serializer.GetShortLength(flower);
		num += Serializer.GetShortLength(rainbow);
		num += Serializer.GetShortLength(stripexstripe);
		num += Serializer.GetShortLength(flowerxflower);
		num += Serializer.GetShortLength(rainbowxrainbow);
		num += Serializer.GetShortLength(stripexflower);
		num += Serializer.GetShortLength(stripexrainbow);
		num += Serializer.GetShortLength(flowerxrainbow);
		num += Serializer.GetShortLength(jelly);
		return num + Serializer.GetShortLength(cupcake);
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveShort(stream, yellow);
		Serializer.SaveShort(stream, brown);
		Serializer.SaveShort(stream, green);
		Serializer.SaveShort(stream, blue);
		Serializer.SaveShort(stream, white);
		Serializer.SaveShort(stream, pink);
		Serializer.SaveShort(stream, red);
		Serializer.SaveShort(stream, stripe);
		Serializer.SaveShort(stream, flower);
		Serializer.SaveShort(stream, rainbow);
		Serializer.SaveShort(stream, stripexstripe);
		Serializer.SaveShort(stream, flowerxflower);
		Serializer.SaveShort(stream, rainbowxrainbow);
		Serializer.SaveShort(stream, stripexflower);
		Serializer.SaveShort(stream, stripexrainbow);
		Serializer.SaveShort(stream, flowerxrainbow);
		Serializer.SaveShort(stream, jelly);
		Serializer.SaveShort(stream, cupcake);
	}

	/// <summary>
	/// Fields are assigned one at a time as they are read. If a read fails part-way, the earlier
	/// counters already hold new values while the later ones keep their old values.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 213378554)
			{
				throw new RENVIVIAException("RENVIVIAInGameStat.Load() - Invalid message identifier");
			}
		}
		yellow = Serializer.LoadShort(stream);
		brown = Serializer.LoadShort(stream);
		green = Serializer.LoadShort(stream);
		blue = Serializer.LoadShort(stream);
		white = Serializer.LoadShort(stream);
		pink = Serializer.LoadShort(stream);
		red = Serializer.LoadShort(stream);
		stripe = Serializer.LoadShort(stream);
		flower = Serializer.LoadShort(stream);
		rainbow = Serializer.LoadShort(stream);
		stripexstripe = Serializer.LoadShort(stream);
		flowerxflower = Serializer.LoadShort(stream);
		rainbowxrainbow = Serializer.LoadShort(stream);
		stripexflower = Serializer.LoadShort(stream);
		stripexrainbow = Serializer.LoadShort(stream);
		flowerxrainbow = Serializer.LoadShort(stream);
		jelly = Serializer.LoadShort(stream);
		cupcake = Serializer.LoadShort(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
