using UnityEngine;
using Xunit;

public class KnockoutFieldTests
{
	[Fact]
	public void Level4HidesTheLastThreeBikes()
	{
		GameObject[] bikes = new GameObject[5];
		Engine.AddScene("field", () =>
		{
			ObjectController field = new GameObject("field").AddComponent<ObjectController>();
			for (int i = 0; i < 5; i++) bikes[i] = new GameObject("bike" + (i + 1));
			field.bike1 = bikes[0].transform; field.bike2 = bikes[1].transform; field.bike3 = bikes[2].transform;
			field.bike4 = bikes[3].transform; field.bike5 = bikes[4].transform;
		});
		PlayerPrefs.SetInt("KnockOutLevel", 4);
		Engine.LoadScene("field");
		Engine.Frame();
		Assert.Equal(new[] { true, true, false, false, false }, System.Array.ConvertAll(bikes, b => b.active));
	}
}
