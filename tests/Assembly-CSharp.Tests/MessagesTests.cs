using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using RENVIVIA;
using Xunit;

/// <summary>
/// The protocol messages (RENVIVIA.IMessage and its subclasses) and their serializer
/// (RENVIVIA.Translator.Serializer): every message round-trips through Save/Load, and a cut stream fails.
/// </summary>
public class MessagesTests
{
	// The message classes the client sends or handles: those the game's other code makes, casts to or
	// reads (REQ_ ones it builds and sends, RES_ ones LPPopupController.OnLobbyRelay and NetworkProxy
	// take), found in the IL of every method outside the messages and the xLua glue. The records they
	// carry are tested inside them.
	static IEnumerable<Type> MessageTypes()
	{
		Assembly game = typeof(IMessage).Assembly;
		Dictionary<short, OpCode> opcodes = typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static)
			.Select(f => (OpCode)f.GetValue(null)).ToDictionary(o => o.Value);
		HashSet<Type> used = new HashSet<Type>();
		foreach (Type t in game.GetTypes().Where(t => !typeof(IMessage).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("XLua")))
		{
			const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
			foreach (MethodBase m in t.GetMethods(all).Cast<MethodBase>().Concat(t.GetConstructors(all)))
			{
				byte[] il = m.GetMethodBody()?.GetILAsByteArray();
				for (int i = 0; il != null && i < il.Length;)
				{
					OpCode op = il[i] == 0xFE ? opcodes[(short)(0xFE00 | il[i + 1])] : opcodes[il[i]];
					i += op.Size;
					if (op.OperandType == OperandType.InlineType || op.OperandType == OperandType.InlineTok
						|| op.OperandType == OperandType.InlineMethod || op.OperandType == OperandType.InlineField)
					{
						try
						{
							MemberInfo member = t.Module.ResolveMember(BitConverter.ToInt32(il, i),
								t.IsGenericType ? t.GetGenericArguments() : null, m.IsGenericMethod ? m.GetGenericArguments() : null);
							Type target = member as Type ?? member.DeclaringType;
							if (target != null && target.IsSubclassOf(typeof(IMessage))) used.Add(target);
						}
						catch (ArgumentException) { }
					}
					i += op.OperandType switch
					{
						OperandType.InlineNone => 0,
						OperandType.ShortInlineBrTarget or OperandType.ShortInlineI or OperandType.ShortInlineVar => 1,
						OperandType.InlineVar => 2,
						OperandType.InlineI8 or OperandType.InlineR => 8,
						OperandType.InlineSwitch => 4 + 4 * BitConverter.ToInt32(il, i),
						_ => 4,
					};
				}
			}
		}
		// Records made as sub-messages only (LocalBaseLog's logs, which LocalBaseLog.CreateAndLoad reads)
		// are tested inside the message that carries them.
		return used.Where(t => !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
			.Where(t => !((IMessage)Activator.CreateInstance(t)).GetSubMessageFlag())
			.OrderBy(t => t.FullName);
	}

	static IEnumerable<FieldInfo> Fields(Type t)
	{
		return t.GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => !f.IsInitOnly);
	}

	static bool IsScalar(Type t)
	{
		return t.IsPrimitive || t.IsEnum;
	}

	// Fills every public field with a value that differs from its default (strings: non-ASCII text,
	// or digits where the message parses them; none at all with noStrings, so that a cut can't fall
	// into a string's bytes), then sets each count the message sends beside its list to the list's
	// length.
	sealed class Filler
	{
		int seed = 1;
		readonly string strings;
		public Filler(string strings) { this.strings = strings; }

		public void Fill(object o, int depth)
		{
			foreach (FieldInfo f in Fields(o.GetType()))
			{
				f.SetValue(o, Make(f.FieldType, f.GetValue(o), depth));
			}
			foreach (FieldInfo f in Fields(o.GetType()))
			{
				ICollection c = CountedCollection(o, f);
				if (c != null) f.SetValue(o, Convert.ChangeType(c.Count, f.FieldType));
			}
		}

		object Make(Type t, object current, int depth)
		{
			int n = seed++;
			if (t == typeof(bool)) return true;
			if (t == typeof(byte)) return (byte)(n % 100 + 1);
			if (t == typeof(sbyte)) return (sbyte)(n % 100 + 1);
			if (t == typeof(short)) return (short)(n + 300);
			if (t == typeof(ushort)) return (ushort)(n + 40000);
			if (t == typeof(int)) return n * 1000 + 7;
			if (t == typeof(uint)) return (uint)n * 1000u + 3000000000u;
			if (t == typeof(long)) return n * 10000000000L + 5;
			if (t == typeof(ulong)) return (ulong)n * 10000000000UL + 9000000000000000000UL;
			if (t == typeof(float)) return n + 0.5f;
			if (t == typeof(double)) return n + 0.25;
			if (t == typeof(char)) return (char)('A' + n % 26);
			if (t == typeof(string)) return strings == null ? null : strings + n;
			if (t.IsEnum)
			{
				foreach (object v in Enum.GetValues(t))
				{
					if (Convert.ToInt64(v) > 0 && Convert.ToInt64(v) < 100) return v;
				}
				return Enum.ToObject(t, 1);
			}
			if (depth > 4) return current;
			if (t.IsArray)
			{
				Array a = current as Array ?? Array.CreateInstance(t.GetElementType(), 2);
				for (int i = 0; i < a.Length; i++) a.SetValue(Make(t.GetElementType(), a.GetValue(i), depth + 1), i);
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(t);
				Type e = t.GetGenericArguments()[0];
				l.Add(Make(e, null, depth + 1));
				l.Add(Make(e, null, depth + 1));
				return l;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
			{
				IDictionary d = (IDictionary)Activator.CreateInstance(t);
				Type[] kv = t.GetGenericArguments();
				for (int i = 0; i < 2; i++)
				{
					object key = kv[0] == typeof(string) ? "k" + seed++ : Make(kv[0], null, depth + 1);
					d[key] = Make(kv[1], null, depth + 1);
				}
				return d;
			}
			if (t.IsClass && !t.IsSealed)
			{
				// A list of a base record holds its kinds (LocalBaseLog's logs).
				Type kind = t.Assembly.GetTypes().FirstOrDefault(k => k.IsSubclassOf(t) && !k.IsAbstract && k.GetConstructor(Type.EmptyTypes) != null);
				if (kind != null) t = kind;
			}
			if (t.IsClass && t.GetConstructor(Type.EmptyTypes) != null)
			{
				object o = Activator.CreateInstance(t);
				Fill(o, depth + 1);
				return o;
			}
			return current;
		}
	}

	static string Norm(string name)
	{
		return name.Replace("_", "").ToLowerInvariant();
	}

	static readonly string[] CountSuffixes = { "itemcount", "count", "cnt", "len", "num", "size" };

	// The list, array or map whose length the integer field f gives, by name: lstCount beside lst,
	// packLen beside shopPackList, levelInfoCount beside lstLevel, listcount beside the only list.
	static ICollection CountedCollection(object o, FieldInfo f)
	{
		if (!f.FieldType.IsPrimitive || f.FieldType == typeof(bool) || f.FieldType == typeof(float) || f.FieldType == typeof(double)) return null;
		string name = Norm(f.Name);
		string suffix = CountSuffixes.FirstOrDefault(x => name.EndsWith(x));
		if (suffix == null) return null;
		string stem = name.Substring(0, name.Length - suffix.Length);
		string firstWord = new string(f.Name.TakeWhile((ch, i) => ch != '_' && (i == 0 || !char.IsUpper(ch))).ToArray()).ToLowerInvariant();
		List<FieldInfo> lists = Fields(o.GetType()).Where(g => typeof(ICollection).IsAssignableFrom(g.FieldType)).ToList();
		FieldInfo match = lists.FirstOrDefault(g => stem.Length > 0 && Norm(g.Name).Contains(stem))
			?? lists.FirstOrDefault(g => firstWord.Length >= 3 && firstWord != name && Norm(g.Name).Contains(firstWord))
			?? (lists.Count == 1 ? lists[0] : null);
		return match == null ? null : match.GetValue(o) as ICollection;
	}

	static byte[] Save(IMessage m)
	{
		MemoryStream ms = new MemoryStream();
		m.Save(new BinaryWriter(ms));
		return ms.ToArray();
	}

	// A fresh message to load into, with the records that its Load reads in place (and that the
	// caller supplies, as the code's callers do) created.
	static IMessage Receiver(Type t)
	{
		IMessage m = (IMessage)Activator.CreateInstance(t);
		foreach (FieldInfo f in Fields(t))
		{
			if (f.GetValue(m) == null && typeof(IMessage).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
			{
				f.SetValue(m, Activator.CreateInstance(f.FieldType));
			}
		}
		return m;
	}

	// Saves sent, loads it into a fresh message and saves that again: null when Load read every byte
	// and the second save is the same as the first, else what went wrong.
	static string RoundTrip(IMessage sent, out IMessage got)
	{
		got = null;
		try
		{
			byte[] bytes = Save(sent);
			got = Receiver(sent.GetType());
			MemoryStream ms = new MemoryStream(bytes);
			got.Load(new BinaryReader(ms));
			if (ms.Position != bytes.Length) return "Load read " + ms.Position + " of " + bytes.Length + " bytes" + Diff(sent, got, "", 0);
			byte[] again = Save(got);
			if (!again.SequenceEqual(bytes)) return "saved again it differs (" + again.Length + " bytes, was " + bytes.Length + ")";
			return null;
		}
		catch (Exception e)
		{
			return e.GetType().Name + ": " + e.Message + (got == null ? "" : Diff(sent, got, "", 0)) + e.StackTrace.Split((char)10).FirstOrDefault(x => x.Contains("/src/"));
		}
	}

	static string Diff(object a, object b, string path, int depth)
	{
		if (a == null || b == null) return (a == null) == (b == null) ? null : " " + path + " null";
		Type t = a.GetType();
		if (t != b.GetType()) return " " + path + ": " + t.Name + " != " + b.GetType().Name;
		if (t.IsPrimitive || t.IsEnum || a is string) return a.Equals(b) ? null : " " + path + ": " + a + " != " + b;
		if (a is IList la)
		{
			IList lb = (IList)b;
			if (la.Count != lb.Count) return " " + path + ": count " + la.Count + " != " + lb.Count;
			for (int i = 0; i < la.Count; i++) { string d = Diff(la[i], lb[i], path + "[" + i + "]", depth + 1); if (d != null) return d; }
			return null;
		}
		if (a is ICollection || depth > 6) return null;
		foreach (FieldInfo f in Fields(t)) { string d = Diff(f.GetValue(a), f.GetValue(b), path + "." + f.Name, depth + 1); if (d != null) return d; }
		return null;
	}

	static IMessage Filled(Type t, string strings)
	{
		IMessage m = (IMessage)Activator.CreateInstance(t);
		new Filler(strings).Fill(m, 0);
		return m;
	}

	// The scalar fields that decide whether the rest is on the wire (an error code after which Load
	// stops, a flag that leaves a list out): with these at their default every field round-trips.
	static List<FieldInfo> Gates(Type t, string strings)
	{
		List<FieldInfo> scalars = Fields(t).Where(f => IsScalar(f.FieldType)).ToList();
		IMessage got;
		foreach (FieldInfo a in scalars)
		{
			IMessage m = Filled(t, strings);
			a.SetValue(m, Activator.CreateInstance(a.FieldType));
			if (RoundTrip(m, out got) == null) return new List<FieldInfo> { a };
		}
		foreach (FieldInfo a in scalars)
		{
			foreach (FieldInfo b in scalars.Where(b => b.MetadataToken > a.MetadataToken))
			{
				IMessage m = Filled(t, strings);
				a.SetValue(m, Activator.CreateInstance(a.FieldType));
				b.SetValue(m, Activator.CreateInstance(b.FieldType));
				if (RoundTrip(m, out got) == null) return new List<FieldInfo> { a, b };
			}
		}
		return null;
	}

	[Fact]
	public void EveryMessageRoundTripsThroughSaveAndLoad()
	{
		List<string> failures = new List<string>();
		int count = 0;
		foreach (Type t in MessageTypes())
		{
			count++;
			IMessage got;
			string strings = "s語";
			string error = RoundTrip(Filled(t, strings), out got);
			if (error != null && error.StartsWith("FormatException"))
			{
				strings = "1";
				error = RoundTrip(Filled(t, strings), out got);
			}
			if (error == null) continue;
			List<FieldInfo> gates = Gates(t, strings);
			if (gates == null)
			{
				failures.Add(t.Name + ": " + error);
				continue;
			}
			// The gate itself reaches the other side with its non-default value.
			IMessage sent = Filled(t, strings);
			try
			{
				byte[] bytes = Save(sent);
				got = Receiver(t);
				got.Load(new BinaryReader(new MemoryStream(bytes)));
				foreach (FieldInfo g in gates)
				{
					if (!g.GetValue(sent).Equals(g.GetValue(got))) failures.Add(t.Name + "." + g.Name + ": " + g.GetValue(sent) + " came back as " + g.GetValue(got));
				}
			}
			catch (Exception e)
			{
				failures.Add(t.Name + " with " + string.Join(", ", gates.Select(g => g.Name)) + " set: " + e.GetType().Name + ": " + e.Message);
			}
		}
		// A pet loaded again into the same bean holds the skins sent, not those and the old ones.
		UserPetClientBean pet = new UserPetClientBean();
		new Filler("s語").Fill(pet, 0);
		MemoryStream petBytes = new MemoryStream();
		pet.Save(new BinaryWriter(petBytes));
		pet.Load(new BinaryReader(new MemoryStream(petBytes.ToArray())));
		if (pet.skin_idList.Count != pet.skinIdCount) failures.Add("UserPetClientBean loaded again: " + pet.skin_idList.Count + " skins for " + pet.skinIdCount);
		Assert.True(count > 0, "no message class found");
		Assert.True(failures.Count == 0, failures.Count + " of " + count + " fail:\n" + string.Join("\n", failures));
	}

	[Fact]
	public void GetLengthCountsWhatSaveWrites()
	{
		// The daily level's and the lobby's replies, filled, then with every flag that leaves a block out false.
		foreach (Type t in new[] { typeof(RES_OpenDailyLevel), typeof(RES_V244_OpenDailyLevel), typeof(RES_UserStageLobbyInfo_v244) })
		{
			IMessage m = Filled(t, "s語");
			Assert.True(Save(m).Length == m.GetLength(), t.Name + ": Save wrote " + Save(m).Length + " bytes, GetLength says " + m.GetLength());
			foreach (FieldInfo f in Fields(t).Where(f => f.FieldType == typeof(bool))) f.SetValue(m, false);
			Assert.True(Save(m).Length == m.GetLength(), t.Name + " without its blocks: Save wrote " + Save(m).Length + " bytes, GetLength says " + m.GetLength());
		}
	}

	[Fact]
	public void AFailedReplyCarriesItsErrorAloneAndGetLengthCountsWhatSaveWrites()
	{
		// Load stops after a non-zero error, so Save writes nothing more; GetLength counts each byte Save writes.
		IMessage[] sent = { new RES_AddFriend { error = 3, friendNo = 7, operateType = 1 }, new RES_V220_AddFriend { error = 3, friendNo = 7, operateType = 1 },
			new RES_GiveHeart { error = 3, friendNo = 7 }, Filled(typeof(RES_GameDataSync), "1"), new XMSG.RES_DailyLevelLevelStart { txId = 5, levelId = 2, levelTimes = 1 },
			Filled(typeof(RES_TaskList), "s語") };
		foreach (IMessage m in sent)
		{
			IMessage got;
			string error = RoundTrip(m, out got) ?? (m.GetLength() == Save(m).Length ? null : "GetLength " + m.GetLength() + " for " + Save(m).Length + " bytes");
			Assert.True(error == null, m.GetName() + ": " + error);
		}
	}

	[Fact]
	public void TruncatedStreamRaisesTheLoadError()
	{
		// Cut anywhere, Load runs out of bytes: BinaryReader's EndOfStreamException, or
		// BitConverter's ArgumentException for a cut float or double. (Strings are left empty: a cut
		// inside a string's bytes is decoded as far as it goes, as Serializer.LoadString says.)
		List<string> failures = new List<string>();
		foreach (Type t in MessageTypes())
		{
			IMessage sent = Filled(t, null);
			IMessage got;
			if (RoundTrip(sent, out got) != null)
			{
				List<FieldInfo> gates = Gates(t, null);
				if (gates == null) continue;
				sent = Filled(t, null);
				foreach (FieldInfo g in gates) g.SetValue(sent, Activator.CreateInstance(g.FieldType));
			}
			byte[] bytes = Save(sent);
			for (int cut = 0; cut < bytes.Length; cut++)
			{
				try
				{
					Receiver(t).Load(new BinaryReader(new MemoryStream(bytes, 0, cut)));
					failures.Add(t.Name + ": no error with " + cut + " of " + bytes.Length + " bytes");
					break;
				}
				catch (EndOfStreamException) { }
				catch (ArgumentException) { }
				catch (Exception e)
				{
					failures.Add(t.Name + ": " + e.GetType().Name + " with " + cut + " of " + bytes.Length + " bytes");
					break;
				}
			}
		}
		Assert.True(failures.Count == 0, failures.Count + " fail:\n" + string.Join("\n", failures));
	}

	[Fact]
	public void ForeignMessageIdRaisesRENVIVIAException()
	{
		// A stream that starts with another message's id is refused by the id check at the top of Load.
		byte[] bytes = Save(new REQ_FriendRanking { nUserNo = 7 });
		Assert.Throws<RENVIVIAException>(() => new RES_FriendRanking().Load(new BinaryReader(new MemoryStream(bytes))));
	}
}
