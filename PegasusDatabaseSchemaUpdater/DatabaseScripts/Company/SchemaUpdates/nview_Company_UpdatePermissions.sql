-- Permissions of table [nview]: the roles get no grants beyond their membership.
SELECT ''
