-- Data of example/scripts/meg.txt, loaded after proxies.sql (the login DUPONT, dupont@cabinet.test;
-- dossier 1 BOULANGERIE):
--   scripts/diaclient.sh diaclient_exemple example/scripts/proxies.sql example/scripts/meg.sql
-- The firm's MEG account (known to the stand-in of scripts/meg.sh), the dossier's two establishments.
INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('MEG', 'IDENTIFIANT', 'cabinet-bridato'), ('MEG', 'MOTDEPASSE', 'meg-secret');
INSERT INTO ETABLISSEMENT (ADR_ID, ETAB_NOM, ETAB_SIRET) VALUES
  (1, 'Boulangerie du Port - Quai Ouest', '12345678900012'),
  (1, 'Boulangerie du Port - Halles', '12345678900020');
