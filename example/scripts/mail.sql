-- Data of example/scripts/mail.txt, loaded after proxies.sql (dossier 1 BOULANGERIE, collaborator MARTIN):
--   scripts/diaclient.sh diaclient_exemple example/scripts/proxies.sql example/scripts/mail.sql
-- The SMTP server of the sending: the stand-in of scripts/services.sh.
INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES
  ('SMTP', 'SERVEUR', '127.0.0.1'), ('SMTP', 'PORT', '2525'), ('SMTP', 'EXPEDITEUR', 'isuite@cabinet.test');
-- A web user of the iSuite portal (his login is his email).
INSERT INTO WEBUSER_ISUITE (WUI_EMAIL) VALUES ('gerant@boulangerie.test');
