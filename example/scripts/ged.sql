-- Data of example/scripts/ged.txt, loaded after proxies.sql by:
--   scripts/diaclient.sh diaclient_exemple example/scripts/proxies.sql example/scripts/ged.sql
-- The plan of the genre BIC (two plans: Fiscal and Social) and three documents of the dossier 1,
-- classified in them (their files are not in the documents folder: the tree needs none).
INSERT INTO ARBOGED (ARB_ID, ARB_ID_PARENT, ARB_LIBELLE, GEN_CODE) VALUES (1, 0, 'Fiscal', 'BIC'), (2, 0, 'Social', 'BIC');
INSERT INTO DOCUMENT (DOC_ID, DOC_NOM, DOC_TYPE) VALUES (1, 'liasse 2024', 'pdf'), (2, 'declaration TVA', 'pdf'), (3, 'bulletin de mai', 'txt');
INSERT INTO DOC_ARBO_ADR (DAA_ID, DOC_ID, ARB_ID, ADR_ID) VALUES (1, 1, 1, 1), (2, 2, 1, 1), (3, 3, 2, 1);
INSERT INTO CRITGED (CRI_CODE, CRI_LIBELLE) VALUES ('EXERCICE', 'Exercice');
INSERT INTO DOC_CRIT (DOC_ID, CRI_CODE, DCR_VALEUR) VALUES (1, 'EXERCICE', '2024');
