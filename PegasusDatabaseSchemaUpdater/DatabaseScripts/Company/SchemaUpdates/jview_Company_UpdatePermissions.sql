-- Permissions of table [jview]: the roles get no grants beyond their membership.
SELECT ''
