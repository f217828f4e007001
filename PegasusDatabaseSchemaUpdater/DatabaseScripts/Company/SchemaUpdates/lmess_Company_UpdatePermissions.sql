-- Permissions of table [lmess]: the roles get no grants beyond their membership.
SELECT ''
