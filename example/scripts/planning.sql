-- Data of example/scripts/planning.txt, loaded after proxies.sql (dossier 1, BOULANGERIE):
--   scripts/diaclient.sh diaclient_exemple example/scripts/proxies.sql example/scripts/planning.sql
INSERT INTO PLANNING (PLA_ID, ADR_ID, PLA_DEBUT, PLA_FIN, PLA_OBJET, PLA_DESCRIPTION, PLA_LIEU) VALUES
  (101, 1, '2025-03-12 09:30:00', '2025-03-12 11:00:00', 'Revue du bilan 2024', 'Bilan, compte de résultat; annexe à signer', 'Cabinet, salle 2'),
  (102, 1, '2025-04-15 14:00:00', '2025-04-15 14:30:00', 'Déclaration de TVA de mars', '', 'Boulangerie du Port');
