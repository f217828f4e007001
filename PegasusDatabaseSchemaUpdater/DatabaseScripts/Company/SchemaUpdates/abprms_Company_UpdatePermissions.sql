-- Permissions of table [abprms]: the roles get no grants beyond their membership.
SELECT ''
