-- The game's database: the tables and columns that the scripts read, with the plainest rows.
-- The Ads table is made by GameUpgrade.
CREATE TABLE "GameSettings" ("id" INTEGER PRIMARY KEY NOT NULL, "musicVolume" real, "music" integer, "sounds" integer, "version" real);
INSERT INTO "GameSettings" VALUES (1, 0.4, 1, 1, 1);

CREATE TABLE "Cities" ("id" INTEGER PRIMARY KEY NOT NULL, "cityName" text);
INSERT INTO "Cities" VALUES (1, 'Naples');

CREATE TABLE "Levels" ("id" INTEGER PRIMARY KEY NOT NULL, "city_id" integer, "minSpeed" integer, "maxSpeed" integer, "description" text, "completed" integer, "frame" integer, "cutSceneName" text, "nextLevelID" integer);
INSERT INTO "Levels" VALUES (1, 1, 10, 30, 'Chapter 1', 1, 0, 'Map', 2);
INSERT INTO "Levels" VALUES (2, 1, 12, 35, 'Chapter 2', 0, 0, 'Map', 3);

CREATE TABLE "Punishment" ("id" INTEGER PRIMARY KEY NOT NULL, "punishmentType" text, "punishmentAdd" integer);
INSERT INTO "Punishment" VALUES (1, 'lose', 0);

CREATE TABLE "ChallengeTypes" ("id" INTEGER PRIMARY KEY NOT NULL, "name" text, "uiText" text, "collidingObject" text, "jumpBonus" integer, "destroys" integer, "visibleChallange" integer, "challengeTypeIDRelated" integer, "punishment_id" integer);
INSERT INTO "ChallengeTypes" VALUES (2, 'Coins', 'Coins: ', 'Coin', 0, 1, 1, 0, NULL);
INSERT INTO "ChallengeTypes" VALUES (5, 'Passengers', 'Passengers: ', 'Passenger', 0, 1, 1, 0, NULL);
INSERT INTO "ChallengeTypes" VALUES (6, 'Potholes', 'Potholes: ', 'Pothole', 0, 0, 0, 2, 1);

CREATE TABLE "Challenges" ("id" INTEGER PRIMARY KEY NOT NULL, "level_id" integer, "challengeTypeID" integer, "amountToCollect" integer, "description" text, "successMessage" text, "punishmentAmount" integer);
INSERT INTO "Challenges" VALUES (1, 1, 2, 3, 'Collect {{x}} coins', 'All coins collected!', 0);
INSERT INTO "Challenges" VALUES (2, 1, 5, 2, 'Pick up {{x}} passengers', 'Passengers on board!', 0);
INSERT INTO "Challenges" VALUES (3, 1, 6, 0, 'Mind the potholes: each costs a coin', '', 1);
