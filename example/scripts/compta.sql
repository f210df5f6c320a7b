-- Data of example/scripts/compta.txt, loaded after proxies.sql:
--   scripts/diaclient.sh diaclient_exemple example/scripts/proxies.sql example/scripts/compta.sql
-- The accounting production's folder (the stand-in stubs/ProductionCompta), relative to the folder
-- the host example runs in (example/bin/Release/net48).
INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('COMPTA', 'REPERTOIRE_PRODUCTION', '../../../../stubs/ProductionCompta');
-- Pole 12 is linked to the production's environment EXPERT01; pole 13 to a code it does not know.
INSERT INTO POLE (POL_ID, POL_LIBELLE, POL_CODEPRODCOMPTA) VALUES (12, 'Expertise comptable', 'EXPERT01'), (13, 'Juridique', 'EXPERT99');
