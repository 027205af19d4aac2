-- The mobile prototype's army and roster (LORVIRA.Mobile.TroopDataProvidor).
-- settings rows are read by position in this order: army id, place radius, resource growth rate, resource max.
CREATE TABLE settings (key TEXT NOT NULL, value TEXT NOT NULL);
INSERT INTO settings (key, value) VALUES
    ('army_id', '0'),
    ('place_radius', '10'),
    ('res_growth_rate', '5'),
    ('res_max', '100');

-- SELECT * FROM troop_vw, read by position: name, row, column, unit count, TroopData key,
-- AI prefab key, resource cost (cost 0 is the flag man, placed at the start; Army knows it by the name TroopFlagMan).
CREATE TABLE troop_vw (name TEXT NOT NULL, row INTEGER NOT NULL, col INTEGER NOT NULL, count INTEGER NOT NULL,
    unit_key TEXT NOT NULL, ai_key TEXT NOT NULL, cost INTEGER NOT NULL);
INSERT INTO troop_vw VALUES
    ('TroopFlagMan', 1, 1, 1, 'Game/TroopData/Troop_FlagMan', 'AI/MobileTroopAI', 0),
    ('Shield Bearers', 2, 5, 10, 'Game/TroopData/Troop_Shield', 'AI/MobileTroopAI', 20),
    ('Archers', 2, 5, 10, 'Game/TroopData/Troop_Bow', 'AI/MobileTroopAI', 30),
    ('Spearmen', 2, 5, 10, 'Game/TroopData/Troop_Spear', 'AI/MobileTroopAI', 25);
