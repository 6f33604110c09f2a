/*
 * Checks the saved wallet in ServerPreference and JSON handling. The wallet test reads the
 * defaults, applies adds and sets, and toggles one weapon flag. The JSON test captures what two
 * sample classes print to the console, then round-trips test models through Json.NET.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.RenleRa.JsonDotNetUnity.TestCases.TestModels;
using Newtonsoft.Json;
using RenleRa.Json.Examples;
using UnityEngine;
using Xunit;

public class WalletAndJsonTests : SceneTest
{
	[Fact]
	public void WalletStartsAtDefaultsAddsAndKeepsPurchases()
	{
		Assert.Equal((200, 5, 0, 0), (ServerPreference.GetCash(), ServerPreference.GetGold(), ServerPreference.GetKP(), ServerPreference.GetXP()));
		ServerPreference.AddCash(50);
		ServerPreference.AddGold(-2);
		ServerPreference.SetKP(7);
		ServerPreference.AddKP(3);
		ServerPreference.AddXP(120);
		// The results are 200 + 50, 5 - 2, 7 + 3 and 0 + 120.
		Assert.Equal((250, 3, 10, 120), (ServerPreference.GetCash(), ServerPreference.GetGold(), ServerPreference.GetKP(), ServerPreference.GetXP()));

		Assert.False(ServerPreference.GetIsWeaponPurchased(3));
		ServerPreference.SetIsWeaponPurchased(3, true);
		Assert.True(ServerPreference.GetIsWeaponPurchased(3));
		Assert.False(ServerPreference.GetIsWeaponPurchased(4));
		ServerPreference.SetIsWeaponPurchased(3, false);
		// Flags are kept per weapon: marking 3 leaves 4 unset, and setting 3 to false clears it.
		Assert.False(ServerPreference.GetIsWeaponPurchased(3));
	}

	[Fact]
	public void JsonSamplesAndTestModelsSurviveRoundTrips()
	{
		var log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			new JNSimpleObjectSample().Sample();
			new JNBsonSample().Sample();
		}
		finally
		{
			// Restored in finally so that a throwing sample does not leave later console output
			// captured.
			Console.SetOut(console);
		}
		string[] lines = log.ToString().Split(Environment.NewLine);
		Assert.Equal("4", lines[0]);
		// The output reads 4, then the BSON bytes as Base64, whose UTF-8 text holds the object's
		// name, then that name read back.
		Assert.Contains("Simple Object", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(lines[1])));
		Assert.Equal("Simple Object", lines[2]);

		var guid = Guid.NewGuid();
		var child = new SampleChild
		{
			TextValue = "child",
			VectorValue = new Vector3(1, 2, 3),
			ObjectDictionary = new Dictionary<int, SimpleClassObject> { { 7, new SimpleClassObject { StringProperty = "seven", GuidProperty = guid, VectorProperty = new Vector3(4, 5, 6) } } }
		};
		string json = JsonConvert.SerializeObject(child);
		// Vector3's public fields serialize as x, y and z, and the int dictionary key becomes the
		// string 7.
		Assert.Contains("\"VectorValue\":{\"x\":1.0,\"y\":2.0,\"z\":3.0}", json);
		Assert.Contains("\"7\":{", json);
		SampleChild back = JsonConvert.DeserializeObject<SampleChild>(json);
		Assert.Equal((1f, 2f, 3f), (back.VectorValue.x, back.VectorValue.y, back.VectorValue.z));
		SimpleClassObject seven = back.ObjectDictionary[7];
		Assert.Equal(("seven", guid, 6f), (seven.StringProperty, seven.GuidProperty, seven.VectorProperty.z));

		Obdenix author = JsonConvert.DeserializeObject<Obdenix>(JsonConvert.SerializeObject(new Obdenix()));
		// A new Obdenix round-trips with the name Sample Author and age 34.
		Assert.Equal(("Sample Author", 34), (author.Name, author.Age));
	}
}
