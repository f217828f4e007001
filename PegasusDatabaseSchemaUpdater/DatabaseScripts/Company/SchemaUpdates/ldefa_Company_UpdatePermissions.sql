-- Permissions of table [ldefa]: the roles get no grants beyond their membership.
SELECT ''
