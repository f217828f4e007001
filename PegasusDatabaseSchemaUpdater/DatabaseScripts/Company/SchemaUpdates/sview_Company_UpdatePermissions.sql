-- Permissions of table [sview]: the roles get no grants beyond their membership.
SELECT ''
