-- Permissions of table [lastver]: the roles get no grants beyond their membership.
SELECT ''
