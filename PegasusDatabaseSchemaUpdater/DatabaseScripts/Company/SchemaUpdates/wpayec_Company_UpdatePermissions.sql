-- Permissions of table [wpayec]: the roles get no grants beyond their membership.
SELECT ''
