-- DB_Res.bytes (DbAccessRes): gold cost of feeding a companion (RDUnitExp), by the fed companion's star
-- (row) and the fed-to companion's star (column), read by column position.
CREATE TABLE config_eat_cost (star INTEGER PRIMARY KEY, star1 INTEGER, star2 INTEGER, star3 INTEGER, star4 INTEGER, star5 INTEGER, star6 INTEGER, star7 INTEGER);
INSERT INTO config_eat_cost VALUES (1, 100, 150, 200, 300, 400, 500, 600);
INSERT INTO config_eat_cost VALUES (2, 200, 300, 400, 600, 800, 1000, 1200);
INSERT INTO config_eat_cost VALUES (3, 400, 600, 800, 1200, 1600, 2000, 2400);
INSERT INTO config_eat_cost VALUES (4, 800, 1200, 1600, 2400, 3200, 4000, 4800);
INSERT INTO config_eat_cost VALUES (5, 1600, 2400, 3200, 4800, 6400, 8000, 9600);
INSERT INTO config_eat_cost VALUES (6, 3200, 4800, 6400, 9600, 12800, 16000, 19200);
INSERT INTO config_eat_cost VALUES (7, 6400, 9600, 12800, 19200, 25600, 32000, 38400);
