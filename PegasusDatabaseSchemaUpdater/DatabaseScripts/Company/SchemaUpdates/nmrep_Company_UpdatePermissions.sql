-- Permissions of table [nmrep]: the roles get no grants beyond their membership.
SELECT ''
