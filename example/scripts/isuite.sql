-- Data of example/scripts/isuite.txt, loaded after proxies.sql by:
--   scripts/diaclient.sh diaclient_exemple example/scripts/proxies.sql example/scripts/isuite.sql
-- The cabinet's connection on the iSuite portal; the portal's address (URL/ISUITEEXPERT) and the
-- stored passwords are written by the script itself, the passwords with the code's own crypt functions.
INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('GENERAL', 'CNX', 'CABEXEMPLE');
INSERT INTO WEBUSER_ISUITE (WUI_ID, WUI_EMAIL) VALUES (1, 'marie@boulangerie.test');
-- Correspondents of the BOULANGERIE: Marie, web user and administrator of the dossier; Paul, no web user yet.
INSERT INTO TITRE (TIT_CODE, TIT_COURT) VALUES ('MME', 'Mme'), ('M', 'M.');
INSERT INTO CRITCOR (CRC_CODE) VALUES ('GERANT'), ('COMPTABLE');
INSERT INTO CORRESP (COR_ID, ADR_ID, COR_NOM, COR_PRENOM, COR_EMAIL, COR_TEL1, COR_GSM, TIT_CODE, CRC_CODE) VALUES
  (1, 1, 'MARTIN', 'Marie', 'marie@boulangerie.test', '0240000001', '0600000001', 'MME', 'GERANT'),
  (2, 1, 'PETIT', 'Paul', 'paul@boulangerie.test', '0240000002', '', 'M', 'COMPTABLE');
INSERT INTO WEBUSER_ADRESSE (WUI_ID, ADR_ID, WUA_I_ROLES) VALUES (1, 1, 1);
-- Two portal sessions of earlier days: one expired a minute ago, one still open for an hour.
INSERT INTO WEB_IDENTITY (WID_ID, WID_UUID, WID_LOGIN, WID_EXPIRE) VALUES
  (1, 'session-expiree', 'DUPONT', NOW() - INTERVAL 1 MINUTE), (2, 'session-ouverte', 'MARTIN', NOW() + INTERVAL 1 HOUR);
INSERT INTO WEB_SESSION_VAR (WID_ID, WSV_NOM, WSV_VALEUR, COL_CODE) VALUES (1, 'ECRAN', 'PAIE', 'DUPONT'), (2, 'ECRAN', 'GED', 'MARTIN');
-- The licence (LICENCE / NOM, VILLE, CLE): the cabinet's key is well formed but no licence; the
-- company CAB (the BOULANGERIE's) holds its own key, malformed. The GARAGE has no company.
INSERT INTO ADRESSE (ADR_ID, ADR_CODE, ADR_NOM) VALUES (2, 'GARAGE', 'Garage Central');
INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL, SOC_CODE) VALUES ('LICENCE', 'NOM', 'CABINET EXEMPLE', ''),
  ('LICENCE', 'VILLE', 'NANTES', ''), ('LICENCE', 'CLE', '0123456789ABCDEF0123456789', ''), ('LICENCE', 'CLE', '0123ABC', 'CAB');
