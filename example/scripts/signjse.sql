-- Data of example/scripts/signjse.txt, loaded after proxies.sql:
--   scripts/diaclient.sh diaclient_exemple example/scripts/proxies.sql example/scripts/signjse.sql
-- The editor known to the signing stand-in (scripts/signexpert.sh): its shortcut and secret.
INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('JSE', 'SHORTCUT', 'BRIDATO'), ('JSE', 'SECRET', 'bridato-secret');
