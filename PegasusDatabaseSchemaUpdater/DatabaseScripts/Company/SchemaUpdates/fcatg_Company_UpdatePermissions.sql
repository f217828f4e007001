-- Permissions of table [fcatg]: the roles get no grants beyond their membership.
SELECT ''
