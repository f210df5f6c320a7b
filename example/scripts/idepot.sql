-- Data of example/scripts/idepot.txt, loaded after proxies.sql (the login DUPONT, dossier 1 BOULANGERIE
-- of the company CAB, which is AVAC):
--   scripts/diaclient.sh diaclient_exemple example/scripts/proxies.sql example/scripts/idepot.sql
-- Two document types: the invoices the client enters himself (PDFs optimised in low quality), the
-- bank statements. Dossier 2 is not AVAC on its own (2), whatever its company says.
INSERT INTO TYPE_IDEPOT (TID_ID, TID_LIBELLE, TID_B_FACTURESAISIECLIENT, TID_I_PROFIL) VALUES
  (1, 'Factures d''achat saisies par le client', 1, 0),
  (2, 'Relevés bancaires', 0, 1);
INSERT INTO ADRESSE (ADR_ID, ADR_CODE, ADR_NOM, ADR_I_AVAC, SOC_CODE) VALUES (2, 'GARAGE', 'Garage des Quais', 2, 'CAB');
