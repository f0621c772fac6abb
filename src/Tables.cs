/*
 * Row classes that SimpleSQL maps to the Ads, Challenges, Cities, GameSettings and Levels tables,
 * with each property matching a column by name and id marked as the primary key. The components
 * read rows through Query and change them only with raw UPDATE statements.
 */
using UnityEngine;

/// <summary>
/// Only the first Ads row is read, by SSAdManager, SSIAP and SSRestore.
/// </summary>
public class Ads
{
	public Ads ()
	{
	}

	[SimpleSQL.PrimaryKeyAttribute]
	public int id {
		get;
		set;
	}

	public string sceneAdTime {
		get;
		set;
	}

	/// <summary>
	/// Holds DateTime.Now.ToString text that SSAdManager writes after an ad and parses back with
	/// Convert.ToDateTime.
	/// </summary>
	public string deathAdTime {
		get;
		set;
	}

	/// <summary>
	/// Minimum number of seconds between ads; playAd needs strictly more than this to have passed.
	/// </summary>
	public int adInterval {
		get;
		set;
	}
	/// <summary>
	/// A value of 0 lets ads play; SSIAP and SSRestore set it to 1, which stops ads and hides the
	/// purchase button.
	/// </summary>
	public int purchased {
		get;
		set;
	}
}
public class Challenges
{
	public Challenges ()
	{
	}
	
	[SimpleSQL.PrimaryKeyAttribute]
	public int id {
		get;
		set;
	}

	public int level_id {
		get;
		set;
	}
	
	public int challengeTypeID {
		get;
		set;
	}
	
	public string challengeName {
		get;
		set;
	}
	
	public int distance {
		get;
		set;
	}
	
	public int amountToCollect {
		get;
		set;
	}
	
	public int amountToAvoid {
		get;
		set;
	}
	
	public int passengerPickUp {
		get;
		set;
	}
	
	public string description {
		get;
		set;
	}
	
	public int completed {
		get;
		set;
	}
	
	public string successMessage {
		get;
		set;
	}
	
	public string uiText {
		get;
		set;
	}
	
	public string collidingObject {
		get;
		set;
	}
	
	public int jumpBonus {
		get;
		set;
	}
	
	public int speedBonus {
		get;
		set;
	}
	
	public int crateBonus {
		get;
		set;
	}
	
	public int coinBonus {
		get;
		set;
	}
	
	public int destroys {
		get;
		set;
	}

	public int visibleChallange {
		get;
		set;
	}

	public int punishmentID {
		get;
		set;
	}

	public string punishmentType {
		get;
		set;
	}

	public int punishmentAmount {
		get;
		set;
	}

	public int bonusAmount {
		get;
		set;
	}

	public int punishmentAdd {
		get;
		set;
	}
	public int challengeTypeIDRelated {
		get;
		set;
	}
	public int score {
		get;
		set;
	}
}
public class Cities
{
	public Cities ()
	{
	}
	
	[SimpleSQL.PrimaryKeyAttribute]
	public int id {
		get;
		set;
	}
	
	public string cityName {
		get;
		set;
	}

	public bool locked {
		get;
		set;
	}

	public string sceneName {
		get;
		set;
	}
}
public class GameSettings
{
	public GameSettings ()
	{
	}
	
	[SimpleSQL.PrimaryKeyAttribute]
	public int id {
		get;
		set;
	}
	
	public float musicVolume {
		get;
		set;
	}
	
	public bool music {
		get;
		set;
	}
	
	public bool sounds {
		get;
		set;
	}
	
	public double version {
		get;
		set;
	}

}
public class Levels
{
	public Levels ()
	{
	}
	
	[SimpleSQL.PrimaryKeyAttribute]
	public int id {
		get;
		set;
	}
	
	public int city_id {
		get;
		set;
	}
	
	public string cityName {
		get;
		set;
	}
	
	/// <summary>
	/// LevelSettings copies minSpeed and maxSpeed into LevelManager's initial and maximum speed.
	/// </summary>
	public int minSpeed {
		get;
		set;
	}
	
	public int maxSpeed {
		get;
		set;
	}
	
	public string description {
		get;
		set;
	}
	
	/// <summary>
	/// A value of 0 shows the level's button as locked in Lock, and any other value unlocks it;
	/// unlocking the game sets 1 on every row.
	/// </summary>
	public int completed {
		get;
		set;
	}

	public int rotation {
		get;
		set;
	}
	
	public float angularDrag {
		get;
		set;
	}

	public int frame {
		get;
		set;
	}

	public string cutSceneName {
		get;
		set;
	}

	public int nextLevelID {
		get;
		set;
	}
}
