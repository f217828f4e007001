-- Permissions of table [preasn]: the roles get no grants beyond their membership.
SELECT ''
