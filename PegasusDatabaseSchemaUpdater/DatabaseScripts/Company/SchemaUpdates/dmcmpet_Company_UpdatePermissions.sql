-- Permissions of table [dmcmpet]: the roles get no grants beyond their membership.
SELECT ''
