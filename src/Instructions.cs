/*
 * Builds the level's instruction text from the database. When ignore is false it loads the
 * challenges for levelID, with their type and punishment data, and writes one line for each
 * visible challenge that is not type 11.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;
using UnityEngine.UI;

public class Instructions : MonoBehaviour {
	public int levelID;
	List<Challenges> challenges;
	public SimpleSQLManager dbManager;
	public Text instructions;
	public bool ignore;

	// Use this for initialization
	void Start () {
		if (!ignore) {
			instructions.text = string.Empty;
			string query = "SELECT Challenges.*, ChallengeTypes.name AS challengeName, ChallengeTypes.uiText AS uiText, ChallengeTypes.collidingObject AS collidingObject, ChallengeTypes.jumpBonus AS jumpBonus, ChallengeTypes.destroys AS destroys, ChallengeTypes.visibleChallange AS visibleChallange, Punishment.id AS punishmentID, Punishment.punishmentType AS punishmentType, Punishment.punishmentAdd AS punishmentAdd, ChallengeTypes.challengeTypeIDRelated AS challengeTypeIDRelated FROM Challenges JOIN ChallengeTypes ON challengeTypeID = ChallengeTypes.id LEFT OUTER JOIN Punishment ON Punishment.id = ChallengeTypes.punishment_id WHERE level_id = ?";
			challenges = dbManager.Query<Challenges> (query, levelID);
			foreach (Challenges challenge in challenges) {
				if (challenge.visibleChallange == 1 && challenge.challengeTypeID != 11) {
					instructions.text = instructions.text + challenge.description + "\n";
					// Replace runs over the whole text after each append, and earlier placeholders
					// are already gone, so each description gets its own amount: "Collect {{x}}
					// coins" with amountToCollect 10 becomes "Collect 10 coins".
					instructions.text = instructions.text.Replace("{{x}}",challenge.amountToCollect.ToString());
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
