-- Data of example/scripts/avc.txt, loaded after proxies.sql (the login DUPONT, dossier 1 BOULANGERIE):
--   scripts/diaclient.sh diaclient_exemple example/scripts/proxies.sql example/scripts/avc.sql
-- Production codes of pay (type 1) and accounting (type 2) in three families, a second dossier,
-- and the values of January to March 2024 (pay by establishment NIC, accounting by journal).
INSERT INTO ADRESSE (ADR_ID, ADR_CODE, ADR_NOM, SOC_CODE) VALUES (2, 'GARAGE', 'Garage des Quais', 'CAB');
INSERT INTO AVCPRODUCTIONFAMILLE (AVCF_CODE, AVCF_LIBELLE) VALUES
  ('BULLETINS', 'Bulletins et salariés'), ('DECLARATIONS', 'Déclarations sociales'), ('SAISIE', 'Saisie comptable');
INSERT INTO AVCPRODUCTION (AVCP_CODE, AVCP_LIBELLE, AVCP_I_TYPE, AVCF_CODE) VALUES
  ('BUL', 'Bulletins de paie', 1, 'BULLETINS'), ('SAL', 'Salariés', 1, 'BULLETINS'),
  ('DSN', 'DSN mensuelles', 1, 'DECLARATIONS'), ('ECR', 'Écritures saisies', 2, 'SAISIE'), ('PCE', 'Pièces', 2, 'SAISIE');
INSERT INTO AVCPRODUCTIONADR (ADR_ID, AVCPA_PERIODE, AVCPA_NIC, AVCP_CODE, AVCPA_JOURNAL, AVCPA_R_VALEUR) VALUES
  (1, '202401', '00012', 'BUL', '', 5), (1, '202402', '00012', 'BUL', '', 6), (1, '202401', '00020', 'BUL', '', 2),
  (1, '202401', '00012', 'DSN', '', 1), (1, '202402', '00012', 'DSN', '', 1),
  (1, '202401', '', 'ECR', 'ACH', 40), (1, '202401', '', 'ECR', 'VTE', 25), (1, '202402', '', 'ECR', 'ACH', 38),
  (1, '202312', '00012', 'BUL', '', 5),
  (2, '202401', '00015', 'BUL', '', 3), (2, '202402', '', 'PCE', 'BQ', 60);
