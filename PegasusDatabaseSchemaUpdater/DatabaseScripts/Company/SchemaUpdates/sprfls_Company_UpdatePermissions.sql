-- Permissions of table [sprfls]: the roles get no grants beyond their membership.
SELECT ''
