-- Permissions of table [ldocs]: the roles get no grants beyond their membership.
SELECT ''
