-- Permissions of table [dmfaults]: the roles get no grants beyond their membership.
SELECT ''
