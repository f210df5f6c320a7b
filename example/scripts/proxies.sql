-- Data of example/scripts/proxies.txt, loaded by: scripts/diaclient.sh diaclient_exemple example/scripts/proxies.sql
-- The collaborator DUPONT logs in to MySQL under his code (the code lowercases login and password).
CREATE USER IF NOT EXISTS 'dupont'@'localhost' IDENTIFIED BY 'secret';
GRANT ALL ON diaclient_exemple.* TO 'dupont'@'localhost';
INSERT INTO COLLAB (COL_CODE, COL_EMAIL) VALUES ('DUPONT', 'dupont@cabinet.test'), ('MARTIN', 'martin@cabinet.test');
INSERT INTO SOCIETE (SOC_CODE, SOC_I_AVAC) VALUES ('CAB', 1);
INSERT INTO GENRE (GEN_CODE) VALUES ('BIC');
INSERT INTO ADRESSE (ADR_ID, ADR_CODE, ADR_NOM, ADR_EMAIL, SOC_CODE, GEN_CODE) VALUES (1, 'BOULANGERIE', 'Boulangerie du Port', 'contact@boulangerie.test', 'CAB', 'BIC');
-- Two open alarms for DUPONT, due in the past; one closed (state 4), one not yet due, one for MARTIN.
INSERT INTO ALARME (COL_CODE, ALARME_DATE, ALARME_HEURE, ALARME_I_ETAT, ALARME_LIBELLE) VALUES
  ('DUPONT', '20240115', '0900', 0, 'Relancer la liasse fiscale'),
  ('DUPONT', '20240301', '1430', 1, 'Rendez-vous bilan'),
  ('DUPONT', '20240210', '1000', 4, 'TVA de janvier'),
  ('DUPONT', '29991231', '0800', 0, 'Renouveler la lettre de mission'),
  ('MARTIN', '20240115', '0900', 0, 'Inventaire');
